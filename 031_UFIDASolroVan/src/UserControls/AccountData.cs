/*
 * Adds no behaviour of its own: each instance just passes its name to the NamedData base
 * constructor.
 */
namespace UFIDA.SolroVan.UserControls
{
	public class AccountData : NamedData
	{
		public AccountData(string name) : base(name)
		{
		}
	}
}
