/*
 * Request listing the IDs of the files to delete in one call.
 */
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class DeleteFileContract : ContractBase
    {
        public List<string> FileIDs { get; set; }
    } 
}
