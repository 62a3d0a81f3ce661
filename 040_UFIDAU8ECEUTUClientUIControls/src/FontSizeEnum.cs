
/*
 * Eight ordered size names, with values 0 for xsmall through 7 for xxlarger.
 */
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public enum FontSizeEnum
    {
        xsmall, 
        smaller,
        small,
        medium,
        large,
        larger,
        xlarger,
        xxlarger
    }
}
