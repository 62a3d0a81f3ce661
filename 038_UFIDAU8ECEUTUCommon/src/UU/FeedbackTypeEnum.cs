/*
 * Feedback kinds with implicit values: Defect is 0 and Requirement is 1.
 */
namespace UFIDA.U8.ECE.UTU.Common.UU
{
    public enum FeedbackTypeEnum
    {
        Defect,   //缺陷
        Requirement //需求
    }
}
