/*
 * Holds one private constant licence record as semicolon-separated KEY=VALUE pairs.
 */
namespace ServiceDesktop.MainWorkbench.Interface.BusinessEntities
{
    class Licence
    {
        private const string info = "BARCODE=8X000001;CUSTOMER=样例客户;SERVERID=0111125287;DOGID=470768000000575c;VERSION=12.000;";
    }
}
