/*
 * Numbering starts at 1, so the default value, zero, matches no named member.
 */
namespace UFIDA.U8.ECE.UTU.Common.UU
{
    public enum FileTransferTypeEnum
    {
        Feedback = 1,
        DiscussionFile = 2,
		OffineFile = 3
    }
}
