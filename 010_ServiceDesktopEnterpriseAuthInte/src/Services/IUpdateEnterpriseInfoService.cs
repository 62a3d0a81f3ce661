/*
 * Single-method contract with no inputs and no result value.
 */
namespace ServiceDesktop.EnterpriseAuth.Interface.Services
{
    public interface IUpdateEnterpriseInfoService
    {
        void UpdateEnterpriseInfo();
    }
}
