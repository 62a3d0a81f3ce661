/*
 * WCF service contract that lets another process drive the client's main form. Its operations
 * check which user the form holds, open chat or voucher-discussion forms, switch the current user,
 * activate the window and change the logging level.
 */
using System;
using System.ServiceModel;
using UFIDA.U8.ECE.UTU.Common.Contracts.GroupManager;

namespace UFIDA.U8.ECE.UTU.Common.UTUWCF.UTUClientIPC
{
    [ServiceContract]
    public interface IClientIPC
    {
        /// <summary>
        /// Returns one of the MainFormUserStateEnum codes declared below in this file.
        /// </summary>
        [OperationContract]
        MainFormUserStateEnum CheckMainForUserState(String userID);

        [OperationContract]
        void ShowChatForm(String userID);
        
        [OperationContract]
        void ShowVoucherChatForm(VoucherInfoContract voucherInfo);

        [OperationContract]
        void ChanageCurrentUser(String userID, string pwd, string utuServer, string u8Token, long waitHandle);

        [OperationContract]
        void SetMainFormActivate();

        [OperationContract]
        void ChanageLogLevel(string logLevel);

        [OperationContract]
        void ShowDocDiscussionOptionForm(string voucherInfo, string headDom, string bodyDom);
    }

    public enum MainFormUserStateEnum
    {
        NotLogin = 0,
        SameUserID = 1,
        DiffUserID = 2,
        Offine = 3
    }
}
