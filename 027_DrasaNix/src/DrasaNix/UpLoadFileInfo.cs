/*
 * Holds the details of one uploaded file, along with the platform and user it belongs to. Each
 * property reads and writes its own private field with no checks, so any value, null included, is
 * kept exactly as given. The [Serializable] attribute lets runtime serializers copy these private
 * fields.
 */
using System;

namespace DrasaNix
{
    /// <summary>
    /// 上传文件信息
    /// </summary>
    [Serializable]
    public class UpLoadFileInfo
    {
        /// <summary>
        /// Like every field here, this stays null until a caller sets it.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        private string _FileCode;
        /// <summary>
        /// 文件新编码
        /// </summary>
        public string FileCode
        {
            get { return _FileCode; }
            set { _FileCode = value; }
        }

        /// <summary>
        /// The checksum text is only stored; nothing here computes it or compares it against file
        /// contents.
        /// </summary>
        private string _MD5;
        /// <summary>
        /// MD5效验
        /// </summary>
        public string MD5
        {
            get { return _MD5; }
            set { _MD5 = value; }
        }

        /// <summary>
        /// The size is kept as text, so callers choose its format and unit and must parse it
        /// themselves.
        /// </summary>
        private string _FileSize;
        /// <summary>
        /// 文件大小
        /// </summary>
        public string FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }

        private string _FileExtension;
        /// <summary>
        /// 文件扩展名
        /// </summary>
        public string FileExtension
        {
            get { return _FileExtension; }
            set { _FileExtension = value; }
        }

        private string _PlatFormID;
        /// <summary>
        /// 平台ID
        /// </summary>
        public string PlatFormID
        {
            get { return _PlatFormID; }
            set { _PlatFormID = value; }
        }

        /// <summary>
        /// No check ties this ID to PlatFormID.
        /// </summary>
        private string _UserID;
        /// <summary>
        /// 当前登陆用户ID
        /// </summary>
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
    }
}
