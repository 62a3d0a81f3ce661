/*
 * Checks whether a patch server can be reached and, if it can, calls SearchSp with the address
 * that was returned. The constructor loads the local setup info file into setupDom. Any failure is
 * logged, then rethrown with a prefixed message.
 */
using System;
using UFIDA.SolroVan.CommonLib;
namespace UFIDA.SolroVan.InfoCollectorLib
{
    public class SpInfoSender
    {
        private System.Xml.XmlDocument setupDom = null;
        public SpInfoSender()
        {
            try
            {
                //但本机补丁信息
                setupDom = new System.Xml.XmlDocument();
                setupDom.Load(CommonLib.ConfigFiles.SolroVanInfo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public void SendSpInfoToCss()
        {
            try
            {
                string msg = "";
                string addressCss = "";
                bool isPhysical = false;
                SpSearcher ss = new SpSearcher();
                // IsConnected fills addressCss through its out parameter, and SearchSp runs only
                // when it returns true.
                if (ss.IsConnected(out addressCss, out msg, out isPhysical))
                {
                    //发送数据
                    string ip_port = ss.SearchSp(addressCss);
                }
            }
            catch (Exception ex)
            {
                // Logging happens before the rethrow, so the original exception is recorded even
                // though the new one keeps only its message.
                LogManager.WriteLogFile(ex, true);
                throw new Exception("向企业补丁服务器发送本机补丁安装信息的过程中出现异常->" + ex.Message);
            }
        }
    }
}
