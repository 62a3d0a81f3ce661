namespace ServiceDesktop.AccountManagement.Interface.Services
{
    /// <summary>
    /// 验证联系方式（邮箱、手机）服务
    /// </summary>
    public interface IValidateContactInformationService
    {
        void Validate(IUserSelectService userSelectService);
    }
}
