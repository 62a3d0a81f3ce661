/*
 * Holds one chat message that can carry text, pasted bitmaps or both, together with sender,
 * recipient, group and timing details. Text passes through two shared regexes before it is stored:
 * iframe blocks are removed first, then script blocks, and the getter returns the stored result.
 * Each new instance gets a fresh GUID string as UID and the local time of construction as
 * TimeSended. MessageState is marked UTUSkipSerializer. The other members are plain storage with
 * no checks.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;
using UFIDA.U8.ECE.UTU.Common.Serializer;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    /// <summary>
    /// 纯文本，纯图片，文字图片混合的消息结构
    /// </summary>
    public class TextImageContact : ContractBase
    {
        /// <summary>
        /// The public field and the Images property read and write this same list, so assigning
        /// either one replaces both. It starts as an empty list, not null.
        /// </summary>
        public List<Bitmap> images = new List<Bitmap>();

        public string Value;

        private string text;

        /// <summary>
        /// 要发送消息的文本内容
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Null and empty values skip the regexes and are stored as given. For example,
                // "hi<script>x</script>!" is stored as "hi!".
                if (!string.IsNullOrEmpty(value))
                {
                    value = iframeRegex.Replace(value, "");
                    value = scriptRegex.Replace(value, "");
                }
                text = value;
            }
        }

        /// <summary>
        /// 要发送的群的ID，如果为空表示是普通聊天消息，不为空则为聊天消息
        /// </summary>
        public string ChatID { get; set; }

        /// <summary>
        /// 在消息列表中显示的ChatName
        /// </summary>
        public string ChatName { get; set; }

        private string fromUserID;
        public string FromUserID
        {
            get
            {
                return fromUserID;
            }
            set
            {
                fromUserID = value;
            }
        }

        private string fromUserName;
        public string FromUserName
        {
            get
            {
                return fromUserName;
            }
            set
            {
                fromUserName = value;
            }
        }

        private long msgID;
        public long MsgID
        {
            get
            {
                return msgID;
            }
            set
            {
                msgID = value;
            }
        }

        private string toUserID;
        public string ToUserID
        {
            get
            {
                return toUserID;
            }
            set
            {
                toUserID = value;
            }
        }

        public string ForOfflineMsgID
        {
            get;
            set;
        }

        public GroupIDContract GroupID { get; set; }                
        
        public List<string> SendedUserIDs { get; set; }

        private string _uid;
        public string UID
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }

        /// <summary>
        /// Defaults to the time the instance was built, on the local clock. TimeSendedStr is a
        /// separate property, and nothing here keeps the two in step.
        /// </summary>
        private DateTime timeSended = DateTime.Now;
        public DateTime TimeSended
        {
            get
            {
                return timeSended;
            }
            set
            {
                timeSended = value;
            }
        }

        public string TimeSendedStr { get; set; }

        private bool isContrainsImage;
        /// <summary>
        /// 是否包含粘贴的图片
        /// 此字段只在客户端创建消息的时候使用
        /// </summary>
        public bool IsContrainsImage
        {
            get
            {
                return isContrainsImage;
            }
            set
            {
                isContrainsImage = value;
            }
        }

        public List<Bitmap> Images
        {
            get
            {
                return images;
            }
            set
            {
                images = value;
            }
        }

        private int msgType;
        public int MsgType
        {
            get
            {
                return msgType;
            }
            set
            {
                msgType = value;
            }
        }

        /// <summary>
        /// 消息的状态
        /// </summary>
        [UTUSkipSerializer]
        public int MessageState { get; set; }

        /// <summary>
        /// 消息是否是转发的消息
        /// </summary>
        public bool IsForward { get; set; }        

        /// <summary>
        /// These are static, so they are built once and shared by every instance. The lazy (.|\n)*?
        /// makes each match stop at the first closing tag after its opening tag, so in
        /// "&lt;script&gt;a&lt;/script&gt;b&lt;script&gt;c&lt;/script&gt;" each block is removed on
        /// its own and "b" is kept. IgnoreCase also matches tags such as &lt;SCRIPT&gt;.
        /// </summary>
        private static Regex iframeRegex = new Regex("<iframe((.|\\n)*?)<\\/iframe>", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static Regex scriptRegex = new Regex("<script((.|\\n)*?)<\\/script>", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public TextImageContact()
        {
            // Any later assignment to UID overwrites this generated value.
            UID = Guid.NewGuid().ToString();
        }

        public int MsgActionType { get; set; }

    }
}
