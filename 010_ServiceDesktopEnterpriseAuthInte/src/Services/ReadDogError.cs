/*
 * Success is zero, a generic failure is minus one, and specific failures run from 5000 to 5600 in
 * steps of 100.
 */
namespace ServiceDesktop.EnterpriseAuth.Interface.Services
{
    public enum ReadDogError
    {
        ReadDogError = -1,

        Success = 0,

        AppServerNoConfig = 5000,
        AppServerConnectFailed = 5100,
        ReadEmptyLicence = 5200,
        /// <summary>
        /// This value matches the 5300 in IEnterpriseAuthService.ShowReadDogErrorMessageBox5300.
        /// </summary>
        AppServerNoPatch = 5300,
        PeldavikServerConnectFailed = 5400,
        PeldavikServerReturnError = 5500,
        ServiceOutOfDate = 5600 ,
        
    }
}
