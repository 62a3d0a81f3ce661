/*
 * Two plain holder classes carry string values for other code: Regist holds four and Evaluation
 * holds eight. Each value is exposed through a get/set property over a private field. Neither
 * class validates, converts or links its values, so any string, including null or empty, is stored
 * and returned unchanged. No order of calls is required, and a property read before it is set
 * returns null.
 */
namespace BrariDor.UUTool.U8CHCT
{
    /// <summary>
    /// Regist's four properties share names with four of Evaluation's, but nothing here copies one
    /// into the other, so each instance keeps its own fields.
    /// </summary>
    public class Regist
    {
        /// <summary>
        /// These backing fields are reached only through the matching properties below, and each
        /// starts as null.
        /// </summary>
        private string str_dtc;
        private string str_in;
        private string str_out;
        private string str_Security;

        //数据库
        public string Str_dtc
        {
            get
            {
                return str_dtc;
            }
            set
            {
                str_dtc = value;
            }
        }
        //入站
        public string Str_in
        {
            get
            {
                return str_in;
            }
            set
            {
                str_in = value;
            }
        }
        //出站
        public string Str_out
        {
            get
            {
                return str_out;
            }
            set
            {
                str_out = value;
            }
        }
        //网络安全
        public string Str_Security
        {
            get
            {
                return str_Security;
            }
            set
            {
                str_Security = value;
            }
        }
    }
    public class Evaluation
    {
        /// <summary>
        /// Evaluation adds the Driverinfo, Str_ping, Str_Calls and Str_Necessary strings to the
        /// four names that Regist also carries.
        /// </summary>
        private string driverinfo;
        private string str_ping;
        private string str_dtc;
        private string str_in;
        private string str_out;
        private string str_Calls;
        private string str_Necessary;
        private string str_Security;
        //驱动信息   
        public string Driverinfo
        {
            get
            {
                return driverinfo;
            }
            set
            {
                driverinfo = value;
            }
        }
        //ping通信状况
        public string Str_ping
        {
            get
            {
                return this.str_ping;
            }
            set
            {
                str_ping = value;
            }
        }
        //区域
        public string Str_dtc
        {
            get
            {
                return str_dtc;
            }
            set
            {
                str_dtc = value;
            }
        }
        //入站
        public string Str_in
        {
            get
            {
                return str_in;
            }
            set
            {
                str_in = value;
            }
        }
        //出站
        public string Str_out
        {
            get
            {
                return str_out;
            }
            set
            {
                str_out = value;
            }
        }
        //调用端口
        public string Str_Calls
        {
            get
            {
                return str_Calls;
            }
            set
            {
                str_Calls = value;
            }
        }
        //必备服务
        public string Str_Necessary
        {
            get
            {
                return str_Necessary;
            }
            set
            {
                this.str_Necessary = value;
            }
        }
        //网络安全
        public string Str_Security
        {
            get
            {
                return str_Security;
            }
            // Like every setter in both classes, this one replaces the previous value outright, so
            // the last assignment wins.
            set
            {
                str_Security = value;
            }
        }
    }
}
