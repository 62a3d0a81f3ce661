/*
 * Single-method contract whose AdminLogin reports its outcome as a boolean.
 */
namespace ServiceDesktop.EnterpriseAuth.Interface.Services
{
    public interface IU8AdminLoginService
    {
        bool AdminLogin();
    }
}
