/*
 * Contract for showing the main window and flashing it on the taskbar.
 */
namespace ServiceDesktop.Infrastructure.Interface.Services
{
    public interface IShellService
    {
        void ShowMainWindow();
        void FlashOnTaskbar();
    }
}
