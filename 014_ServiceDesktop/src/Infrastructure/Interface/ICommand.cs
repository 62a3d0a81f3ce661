/*
 * Minimal command contract: Execute takes one untyped parameter.
 */
namespace ServiceDesktop.Infrastructure.Interface
{
    public interface ICommand
    {
        void Execute(object parameter);
    }
}
