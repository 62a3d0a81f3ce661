/*
 * Holds one string name and value pair, and both start null.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    public class UTUParamter
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
