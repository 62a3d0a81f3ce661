/*
 * Two ways to read ProductData for a server address; TryGetDogInfo also reports a ReadDogError
 * through an out parameter.
 */
namespace ServiceDesktop.EnterpriseAuth.Interface.Services
{
    public interface IDogInfoService
    {
        ProductData GetDogInfo(string serverAddress);
        ProductData TryGetDogInfo(string serverAddress,out ReadDogError errorCode);
    }
}
