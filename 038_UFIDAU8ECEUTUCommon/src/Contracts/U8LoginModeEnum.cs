/*
 * Two login modes: Server is 0, which is also the default, and Client is 1.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    public enum U8LoginModeEnum
    {
        Server = 0,
        Client = 1
    }
}
