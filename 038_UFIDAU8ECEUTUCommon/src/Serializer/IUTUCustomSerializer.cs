/*
 * A type that serializes itself and reads itself back from a caller-supplied, ref-passed offset.
 */
namespace UFIDA.U8.ECE.UTU.Common.Serializer
{
    public interface IUTUCustomSerializer
    {
        byte[] Serialize();

        object Deserialize(byte[] info, ref int offset);
    }
}
