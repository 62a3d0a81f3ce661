/*
 * Exposes a web method that asks a native library for a semicolon-separated info string and
 * rewrites its first three fields as labeled KEY=value; pairs. GetDogInfo fills a 512-character
 * buffer through ReadDogInfo, echoes the raw text to the debugger via OutputDebugString, then
 * parses it into the result. WriteLog appends a line to a text file.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace U8ReadDogService
{
	/// <summary>
	/// ReadDogService 
	/// </summary>
	public class ReadDogService : System.Web.Services.WebService
	{
        #region -------------------------Dll引用-------------------------
        [DllImport("Kernel32.dll")]
        private static extern void OutputDebugString(string lpOutputString);

        /// <summary>
        /// The native function writes an ANSI string into the caller's StringBuilder, so the
        /// builder's capacity sets how much space it is offered.
        /// </summary>
        [DllImport("SGV80.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "ReadDogInfo", CharSet = CharSet.Ansi)]
        private static extern int ReadDogInfo([MarshalAs(UnmanagedType.LPStr)]System.Text.StringBuilder pBuffer);
        #endregion 

		public ReadDogService()
		{
			//CODEGEN: 该调用是 ASP.NET Web 服务设计器所必需的
			InitializeComponent();
		}
		#region Component Designer generated code
		
		//Required by the Web Services Designer 
		private IContainer components = null;
				
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}		
		#endregion

        /// <summary> 
        /// 写日志文件
        /// </summary>
	    private void WriteLog(string str)
	    {
            // Opens the file in append mode, so each call adds one line after the existing text;
            // Close flushes it and releases the file.
            StreamWriter a = new StreamWriter(@"C:\U8SOFT\AppServer\Logs", true);
            a.WriteLine(str);
            a.Close();
	    }

        /// <summary> 
        /// 获取加密狗信息
        /// </summary>
        [WebMethod]
        public string GetDogInfo()
        {
            OutputDebugString("begin ReadDogService.GetDogInfo");
            StringBuilder pBuffer = new StringBuilder(512);
            Int32 iRet = ReadDogInfo(pBuffer);
            OutputDebugString(pBuffer.ToString());

            String strDogInfo = "";
            String[] strInfos;
            strInfos = (pBuffer.ToString()).Split(';');
            for (int i = 0; i < strInfos.Length; i++)
            {
                // Blank fields are skipped, but i still counts them, so each label stays tied to
                // its position. The untrimmed text is what gets written, and fields after the
                // third are ignored.
                if (strInfos[i].Trim().Length > 0)
                {
                    if (i == 0)
                        strDogInfo = strDogInfo + string.Format("BARCODE={0};", strInfos[i]);
                    if (i == 1)
                    {
                        // The second field may hold two values joined by "==". For "Acme==S9", k
                        // is 4, which gives CUSTOMER=Acme; and SERVERID=S9;.
                        int k = strInfos[i].IndexOf("==");
                        if (k == -1)
                            strDogInfo = strDogInfo + string.Format("CUSTOMER={0};", strInfos[i]);
                        else
                        {
                            strDogInfo = strDogInfo + string.Format("CUSTOMER={0};", strInfos[i].Substring(0, k));
                            strDogInfo = strDogInfo + string.Format("SERVERID={0};", strInfos[i].Substring(k + 2));
                        }
                    }
                    if (i == 2)
                        strDogInfo = strDogInfo + string.Format("DOGID={0};", strInfos[i]);
                }
            }
            // For example, "B1;Acme==S9;D7" yields
            // "BARCODE=B1;CUSTOMER=Acme;SERVERID=S9;DOGID=D7;", and an empty buffer yields an
            // empty string.
            return strDogInfo;
        }
    }
}
