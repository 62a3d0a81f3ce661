/*
 * Declares no members of its own beyond what ContractBase supplies.
 */
namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper
{
    public class UFNetServiceErrorContract:ContractBase
    {
    }
}
