namespace UFIDA.SolroVan.CommonLib
{
    /// <summary>
    /// Looks up patches on a patch server's SpusInfoService.
    /// </summary>
    public class SpSearcher
    {
        /// <summary>
        /// True when the SpusInfoService at url answers its Test call.
        /// </summary>
        public bool TestLink(string url)
        {
            try
            {
                new SolroVanWebServiceProxy(url).Test();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
