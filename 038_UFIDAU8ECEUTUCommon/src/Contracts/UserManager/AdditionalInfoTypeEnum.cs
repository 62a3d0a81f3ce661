namespace UFIDA.U8.ECE.UTU.Common.Contracts.UserManager
{

    /// <summary>
    /// Represents AdditionalInfoType
    /// </summary>
    public enum AdditionalInfoTypeEnum
    {
        /// <summary>
        /// Normal is 0 and is the default info type.
        /// </summary>
        Normal = 0,
        Email = 1,
        PhoneNumber = 2
 
    } // end of AdditionalInfoType

}
