/*
 * Declares a service contract that accepts one question string, returning nothing.
 */
namespace ServiceDesktop.MainWorkbench.Interface.Services
{
    public interface IGuideService
    {
        void Guide(string question);
    }
}
