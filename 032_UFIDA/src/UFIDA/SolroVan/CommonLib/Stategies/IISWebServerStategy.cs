/*
 * Web server strategy for IIS that uses the given server address unchanged.
 */
namespace UFIDA.SolroVan.CommonLib.Stategies
{
    public class IISWebServerStategy : WebServerStategy
    {
        public IISWebServerStategy()
        {

        }

        public override string GetFinalAddress(string originalAddress)
        {
            return originalAddress;
        }
    }
}
