/*
 * Reply to a delete request, with one entry per file giving its ID, a success flag and a message.
 */
using System;
using System.Collections.Generic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.FileManager
{
    public class DeleteFileReturnContract : ContractBase
    {
        public List<DeleteFileReturnFileInfo> FileInfos { get; set; }
    }

    public class DeleteFileReturnFileInfo
    {
        public bool IsSuccess { get; set; }

        public String Message { get; set; }

        public String FileID { get; set; }
    }
}
