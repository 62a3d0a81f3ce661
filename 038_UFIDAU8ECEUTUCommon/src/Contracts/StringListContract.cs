/*
 * Holds a list of strings as a contract; the constructor starts the list empty, so a new instance
 * does not carry null.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using UFIDA.U8.ECE.UTU.Common.Serializer;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    public class StringListContract: ContractBase
    {
        public StringListContract()
        {
            StringList = new List<string>();
        }

        public List<string> StringList { get; set; }
    }
}
