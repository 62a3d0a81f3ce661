using System;
using System.Runtime.InteropServices;
using System.Text;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.EnterpriseAuth.ServiceProxies.DogInfoService;
using ServiceDesktop.EnterpriseAuth.ServiceProxies.GetSpsInfoService;
using ServiceDesktop.EnterpriseAuth.ServiceProxies.SpusAddressService;
using ServiceDesktop.EnterpriseAuth.ServiceProxies.U8ConfigService;
using ServiceDesktop.Log;
using ServiceDesktop.Utils;

namespace ServiceDesktop.EnterpriseAuth.ServiceProxies.Stategies
{
    public abstract class GetDogInfoStategy
    {
        /// <summary>
        /// Native import from SecuComm.dll that writes its output into the caller's StringBuilder
        /// and returns a Boolean.
        /// </summary>
        [DllImport("SecuComm.dll")]
        private static extern Boolean CommDecode(string cSrc, StringBuilder cTar);
        public abstract GetDogInfoStategy Next { get;}
        public abstract GetDogInfoStategy SpusNext { get; }
        public abstract String GetFinalAddress(String originalAddress);

        /// <summary>
        /// Splits the service reply on ';' into KEY=value items and copies five known keys into a
        /// ProductData; unknown items are ignored. For example, "DOGID=123;VERSION=12.0" sets
        /// USBKey to "123" and ProductVersion to "12.0".
        /// </summary>
        public ProductData GetDogInfo(String serverAddress)
        {
            var dogInfoService = new DogInfoService.DogInfoService();
            String finalAddress = GetFinalAddress(serverAddress);
            dogInfoService.Url = "http://" + finalAddress + "/U8Application/DogInfoService.asmx";
            String result = dogInfoService.GetDogInfo();

            var infos = result.Split(';');
            var productData = new ProductData();
            if (infos.Length > 0)
            {
                for (int i = 0; i < infos.Length; i++)
                {
                    if (infos[i].StartsWith("BARCODE=") )
                    {
                        // The length check leaves the field unset when the key has no value; a
                        // bare "BARCODE=" is 8 characters and is skipped.
                        if (infos[i].Length > 8)
                            productData.BarCodeKey = infos[i].Substring(8);
                    }
                    else if (infos[i].StartsWith("CUSTOMER="))
                    {
                        if (infos[i].Length > 9)
                            productData.EnterpriseName = infos[i].Substring(9);
                    }
                    else if (infos[i].StartsWith("SERVERID="))
                    {
                        if (infos[i].Length > 9)
                            productData.ServiceCode = infos[i].Substring(9);
                    }

                    else if (infos[i].StartsWith("DOGID="))
                    {
                        if (infos[i].Length > 6)
                            productData.USBKey = infos[i].Substring(6);
                    }
                    else if (infos[i].StartsWith("VERSION="))
                    {
                        if (infos[i].Length > 8)
                            productData.ProductVersion = infos[i].Substring(8);
                    }
                }

                // A missing or empty DOGID is treated as an unread licence, so the method throws
                // instead of returning partial data.
                if (String.IsNullOrEmpty(productData.USBKey))
                {
                    throw new ReadEmptyLicenceException();
                }

                return productData;
            }
            else
            {
                return null;
            }
        }

        public Boolean IsInternetConnected(String u8AppServer)
        {
            String finalAddress = GetFinalAddress(u8AppServer);
            // Probes the same DogInfoService URL that GetDogInfo calls.
            return SystemInfoHelper.IsInternetConnected("http://" + finalAddress + "/U8Application/DogInfoService.asmx");
        }

        /// <summary>
        /// Has no try/catch, so service and network errors reach the caller. The error text
        /// returned through the ref argument is discarded.
        /// </summary>
        public string GetPatchServerName(string appServerAddress)
        {
            var uerMngService = new UserMngService();
            String finalAddress = GetFinalAddress(appServerAddress);

            uerMngService.Url = "http://" + finalAddress + "/U8Application/UserMngService.asmx";
            String srt = null;
            return uerMngService.GetPatchServerName(ref srt);
        }

        /// <summary>
        /// Same call pattern as GetPatchServerName, but any exception is logged and an empty string
        /// is returned.
        /// </summary>
        public string GetEncryptionServerName(string appServerAddress)
        {
            try
            {
                var uerMngService = new UserMngService();
                String finalAddress = GetFinalAddress(appServerAddress);

                uerMngService.Url = "http://" + finalAddress + "/U8Application/UserMngService.asmx";
                String srt = null;
                var strSCX=uerMngService.GetEncryptionServerName(ref srt);
                return strSCX;
            }
            catch (Exception e)
            {
                Logger.Error("[GetDogInfoStategy] - GetEncryptionServerName() - catch exception " + e.Message);
                return "";
            }
        }



        /// <summary>
        /// On any failure it returns the literal "ServerException", so callers must compare against
        /// that text rather than catch. The ref error text is discarded.
        /// </summary>
        public String GetSpusServerIp(String spusServerAddress)
        {
            try
            {
                var spusAddressService = new SpusAddressService.SpusAddressService();
                String finalAddress = GetFinalAddress(spusServerAddress);
                spusAddressService.Url = "http://" + finalAddress + "/UfidaSpusInfo/SpusAddressService.asmx";
                String srt = null;
                Logger.Info("[GetDogInfoStategy] - url :"+spusAddressService.Url +" Proxy:"+spusAddressService.Proxy);
                return spusAddressService.GetSpusServerIp(ref srt);
            }
            catch (Exception e)
            {
                Logger.Error("[GetDogInfoStategy] - GetSpusServerIp() - catch exception " + e.Message);
                return  "ServerException";
            }
        }


        /// <summary>
        /// Failures return "ServerException", the same sentinel that GetSpusServerIp uses.
        /// </summary>
        public String GetLocalSpsPeriod(string servicecode,String spusServerAddress)
        {
            try
            {
                var service = new GetSpsInfoService.GetSpsInfoService();
                String finalAddress = GetFinalAddress(spusServerAddress);
                service.Url = "http://" + finalAddress + "/UfidaSpusInfo/GetSpsInfoService.asmx";
                Logger.Info("[GetDogInfoStategy] - GetLocalSpsPeriod() - Url:" + service.Url);
                return service.GetLocalSps(servicecode);
            }
            catch (Exception e)
            {
                Logger.Error("[GetDogInfoStategy] - GetLocalSpsPeriod() - catch exception " + e.Message);
                return "ServerException";
            }
        }

        /// <summary>
        /// Failures return DateTime.MinValue, so callers cannot tell an error from a real minimum
        /// date.
        /// </summary>
        public DateTime GetLocalSpsDate(String spusServerAddress)
        {
            try
            {
                var service = new GetSpsInfoService.GetSpsInfoService();
                String finalAddress = GetFinalAddress(spusServerAddress);
                service.Url = "http://" + finalAddress + "/UfidaSpusInfo/GetSpsInfoService.asmx";
                return service.GetLocalSpsDate();
            }
            catch (Exception e)
            {
                Logger.Error("[GetDogInfoStategy] - GetLocalSpsDate() - catch exception " + e.Message);
                return DateTime.MinValue;
            }
        }

        public DateTime GetU8ServerSystemDate(String appServerAddress)
        {
            // This is resolved outside the try so both the catch block and the error branch can
            // log it; an exception thrown by GetFinalAddress is not caught here.
            String finalAddress= GetFinalAddress(appServerAddress);
            
            try
            {
                var uerMngService = new UserMngService();
                uerMngService.Url = "http://" + finalAddress + "/U8Application/UserMngService.asmx";
                String errInfo = null;
                var time = uerMngService.GetServerDX(ref errInfo);
                // Only a null error string counts as success. The decoded text is split on '|',
                // and fields 1 and 2 are parsed as dates, with the later one returned. For
                // "a|T1|T2", field 0 is ignored and the later of T1 and T2 is returned. Fewer than
                // three fields or an unparsable date throws, and the catch turns that into
                // DateTime.MinValue.
                if (errInfo == null)
                {
                    String s = DEcodeString(time);
                    var struOpSvrTime1 = DateTime.Parse(s.Split('|')[1]);
                    var struOpSvrTime2 = DateTime.Parse(s.Split('|')[2]);
                    if (struOpSvrTime1 > struOpSvrTime2)
                    {
                        return struOpSvrTime1;
                    }
                    return struOpSvrTime2;
                }
                else
                {
                    Logger.Error("[GetDogInfoStategy] - GetU8ServerSystemDate() - Url :" + finalAddress);
                    Logger.Error("[GetDogInfoStategy] - GetU8ServerSystemDate() - Error: " + errInfo);
                }

                // Reached only when the service reported an error, after both log lines.
                return DateTime.MinValue;
            }
            catch (Exception e)
            {
                Logger.Error("[GetDogInfoStategy] - GetU8ServerSystemDate() - Url :" + finalAddress);
                Logger.Error("[GetDogInfoStategy] - GetU8ServerSystemDate() - catch exception " + e.Message);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gives the native decoder a buffer with a capacity of 512 characters and returns whatever
        /// text the call left in it; CommDecode's Boolean result is not used.
        /// </summary>
        private string DEcodeString(string sSrc)
        {
            var sb =new StringBuilder(512);
            CommDecode(sSrc,sb);
            return sb.ToString();
        }
    }
}
