/*
 * Origin kinds: User is 0, UserQuery 1, and ServerQuery 2.
 */
namespace UFIDA.U8.ECE.UTU.Common.MessageProcess
{
    public enum SourceTypeEnum
    {
        User = 0,
        UserQuery = 1,
        ServerQuery = 2
    }
}
