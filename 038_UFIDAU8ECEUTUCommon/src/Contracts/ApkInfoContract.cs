/*
 * Describes an APK package by version, MD5 and SHA1 hash strings, and whether it is a patch.
 */
using System;

namespace UFIDA.U8.ECE.UTU.Common.Contracts
{
    public class ApkInfoContract : ContractBase
    {
        public String Version { get; set; }
        public String MD5 { get; set; }
        public String SHA1 { get; set; }
        public Boolean IsPatch { get; set; }
    }
}
