using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    /// <summary>
    /// 其它程序通过WM_COPYDATA发给UTU主窗口的API消息
    /// </summary>
    public class UTU4APIContract : ContractBase
    {
        public int APIMessageType { get; set; }

        public List<string> Parameters { get; set; }
    }
}
