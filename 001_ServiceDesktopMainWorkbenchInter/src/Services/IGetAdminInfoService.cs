using ServiceDesktop.MainWorkbench.Interface.BusinessEntities;

namespace ServiceDesktop.MainWorkbench.Interface.Services
{
    /// <summary>
    /// The enterprise's service administrator, looked up by the service code of its licence.
    /// </summary>
    public interface IGetAdminInfoService
    {
        /// <summary>
        /// Null while no administrator is known for the service code.
        /// </summary>
        AdminInfo GetAdminInfo(string serviceCode);
    }
}
