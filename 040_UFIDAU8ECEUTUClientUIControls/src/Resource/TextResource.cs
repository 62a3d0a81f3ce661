using System.Globalization;
using System.Resources;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource
{
    /// <summary>The chat controls' texts, from TextResource.resx (and its language versions).</summary>
    public class TextResource
    {
        /// <summary>
        /// Created on first use and then reused for every text.
        /// </summary>
        private static ResourceManager _resourceManager;

        public static ResourceManager ResourceManager
        {
            // The base name must match the namespace and resx name the resources are embedded
            // under; otherwise every lookup below throws MissingManifestResourceException.
            get { return _resourceManager ?? (_resourceManager = new ResourceManager("UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource", typeof(TextResource).Assembly)); }
        }

        /// <summary>The language of the texts; null follows the thread's UI culture.</summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property looks up the resource of its own name, reading Culture on every call, so a
        /// new Culture affects only texts read afterwards. A key missing from that culture falls
        /// back to parent cultures and the neutral resources. A key missing everywhere returns null
        /// rather than throwing.
        /// </summary>
        public static string AboutMenu
        {
            get { return ResourceManager.GetString("AboutMenu", Culture); }
        }

        public static string AccountNull
        {
            get { return ResourceManager.GetString("AccountNull", Culture); }
        }

        public static string AddContact
        {
            get { return ResourceManager.GetString("AddContact", Culture); }
        }

        public static string AddContacts
        {
            get { return ResourceManager.GetString("AddContacts", Culture); }
        }

        public static string Away
        {
            get { return ResourceManager.GetString("Away", Culture); }
        }

        public static string BindCurrentAccount
        {
            get { return ResourceManager.GetString("BindCurrentAccount", Culture); }
        }

        public static string Busy
        {
            get { return ResourceManager.GetString("Busy", Culture); }
        }

        public static string CancelBtn
        {
            get { return ResourceManager.GetString("CancelBtn", Culture); }
        }

        public static string ChangeDiscussionGroupName
        {
            get { return ResourceManager.GetString("ChangeDiscussionGroupName", Culture); }
        }

        public static string ChooseSystem
        {
            get { return ResourceManager.GetString("ChooseSystem", Culture); }
        }

        public static string Copy
        {
            get { return ResourceManager.GetString("Copy", Culture); }
        }

        public static string CreateDiscussionGroup
        {
            get { return ResourceManager.GetString("CreateDiscussionGroup", Culture); }
        }

        public static string Cut
        {
            get { return ResourceManager.GetString("Cut", Culture); }
        }

        public static string Date
        {
            get { return ResourceManager.GetString("Date", Culture); }
        }

        public static string DeclineBtn
        {
            get { return ResourceManager.GetString("DeclineBtn", Culture); }
        }

        public static string DefaultSavePath
        {
            get { return ResourceManager.GetString("DefaultSavePath", Culture); }
        }

        public static string DeleteContacts
        {
            get { return ResourceManager.GetString("DeleteContacts", Culture); }
        }

        public static string DocNo
        {
            get { return ResourceManager.GetString("DocNo", Culture); }
        }

        public static string DoubleClickSave
        {
            get { return ResourceManager.GetString("DoubleClickSave", Culture); }
        }

        public static string Emotion
        {
            get { return ResourceManager.GetString("Emotion", Culture); }
        }

        public static string EnterAccount
        {
            get { return ResourceManager.GetString("EnterAccount", Culture); }
        }

        public static string EnterNameForDiscussion
        {
            get { return ResourceManager.GetString("EnterNameForDiscussion", Culture); }
        }

        public static string ExitMenu
        {
            get { return ResourceManager.GetString("ExitMenu", Culture); }
        }

        public static string FailCreateCancelSending
        {
            get { return ResourceManager.GetString("FailCreateCancelSending", Culture); }
        }

        public static string FailOpen
        {
            get { return ResourceManager.GetString("FailOpen", Culture); }
        }

        public static string FoundMessages
        {
            get { return ResourceManager.GetString("FoundMessages", Culture); }
        }

        public static string HelpMenu
        {
            get { return ResourceManager.GetString("HelpMenu", Culture); }
        }

        public static string HostNotFound
        {
            get { return ResourceManager.GetString("HostNotFound", Culture); }
        }

        public static string InitiateDiscussion
        {
            get { return ResourceManager.GetString("InitiateDiscussion", Culture); }
        }

        public static string InitiateSession
        {
            get { return ResourceManager.GetString("InitiateSession", Culture); }
        }

        public static string LogoutBox
        {
            get { return ResourceManager.GetString("LogoutBox", Culture); }
        }

        public static string LogoutConfirmation
        {
            get { return ResourceManager.GetString("LogoutConfirmation", Culture); }
        }

        public static string LogoutMenu
        {
            get { return ResourceManager.GetString("LogoutMenu", Culture); }
        }

        public static string LookupMessages
        {
            get { return ResourceManager.GetString("LookupMessages", Culture); }
        }

        public static string MainMenu
        {
            get { return ResourceManager.GetString("MainMenu", Culture); }
        }

        public static string MenuCopy
        {
            get { return ResourceManager.GetString("MenuCopy", Culture); }
        }

        public static string MyProfile
        {
            get { return ResourceManager.GetString("MyProfile", Culture); }
        }

        public static string NotFound
        {
            get { return ResourceManager.GetString("NotFound", Culture); }
        }

        public static string Offline
        {
            get { return ResourceManager.GetString("Offline", Culture); }
        }

        public static string OfflineNotification
        {
            get { return ResourceManager.GetString("OfflineNotification", Culture); }
        }

        public static string OfflineRetrySignin
        {
            get { return ResourceManager.GetString("OfflineRetrySignin", Culture); }
        }

        public static string Online
        {
            get { return ResourceManager.GetString("Online", Culture); }
        }

        public static string OpenFile
        {
            get { return ResourceManager.GetString("OpenFile", Culture); }
        }

        public static string OpenFolder
        {
            get { return ResourceManager.GetString("OpenFolder", Culture); }
        }

        public static string Organizer
        {
            get { return ResourceManager.GetString("Organizer", Culture); }
        }

        public static string Paste
        {
            get { return ResourceManager.GetString("Paste", Culture); }
        }

        public static string Profile
        {
            get { return ResourceManager.GetString("Profile", Culture); }
        }

        public static string QuitDiscussionGroup
        {
            get { return ResourceManager.GetString("QuitDiscussionGroup", Culture); }
        }

        public static string ReceivedSaved
        {
            get { return ResourceManager.GetString("ReceivedSaved", Culture); }
        }

        public static string ReceivingFile
        {
            get { return ResourceManager.GetString("ReceivingFile", Culture); }
        }

        public static string SaveMenu
        {
            get { return ResourceManager.GetString("SaveMenu", Culture); }
        }

        public static string SearchContacts
        {
            get { return ResourceManager.GetString("SearchContacts", Culture); }
        }

        public static string SendingFile
        {
            get { return ResourceManager.GetString("SendingFile", Culture); }
        }

        public static string ServerAddressNull
        {
            get { return ResourceManager.GetString("ServerAddressNull", Culture); }
        }

        public static string Signin
        {
            get { return ResourceManager.GetString("Signin", Culture); }
        }

        public static string Signin3
        {
            get { return ResourceManager.GetString("Signin3", Culture); }
        }

        public static string SigninFailed
        {
            get { return ResourceManager.GetString("SigninFailed", Culture); }
        }

        public static string SigninFailed9
        {
            get { return ResourceManager.GetString("SigninFailed9", Culture); }
        }

        public static string SuccessfulSent
        {
            get { return ResourceManager.GetString("SuccessfulSent", Culture); }
        }

        /// <summary>
        /// Inside this class the simple name System means this property, so the System namespace
        /// must be written as global::System here.
        /// </summary>
        public static string System
        {
            get { return ResourceManager.GetString("System", Culture); }
        }

        public static string SystemSettings
        {
            get { return ResourceManager.GetString("SystemSettings", Culture); }
        }

        public static string Timeout
        {
            get { return ResourceManager.GetString("Timeout", Culture); }
        }

        public static string Tips
        {
            get { return ResourceManager.GetString("Tips", Culture); }
        }

        public static string ValidPageNumber
        {
            get { return ResourceManager.GetString("ValidPageNumber", Culture); }
        }

        /// <summary>
        /// Keys match case-sensitively, since IgnoreCase is off by default, so the lower-case start
        /// must match the resx entry.
        /// </summary>
        public static string iSDNotInstall
        {
            get { return ResourceManager.GetString("iSDNotInstall", Culture); }
        }
    }
}
