/*
 * Declares an empty public class whose only member is a parameterless constructor.
 */
namespace UFIDA.SolroVan
{
	public class GetRes
	{
		public GetRes()
		{
		}
	}
}
