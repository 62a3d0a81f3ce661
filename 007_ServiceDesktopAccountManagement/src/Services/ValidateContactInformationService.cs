/*
 * Shows a modal validation form for contact information, handing it the caller's user-selection
 * service.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Infrastructure.Interface.Services;


namespace ServiceDesktop.AccountManagement.Services
{
    /// <summary>
    /// Registers the class with CompositeUI as the implementation of the validation service
    /// interface.
    /// </summary>
    [Service(typeof(IValidateContactInformationService))]
    public class ValidateContactInformationService: IValidateContactInformationService
    {
        public void Validate(IUserSelectService iUserSelectService)
        {
            var form = new UUValidateForm { UserSelectService = iUserSelectService };
            // Blocks until the form closes, and its dialog result is ignored.
            form.ShowDialog();
        }
    }
}
