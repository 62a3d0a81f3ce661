/*
 * Holds a pair of strings, a service sign and a user ID. The constructor sets both, and both stay
 * writable afterward through public setters.
 */
namespace ServiceDesktop.AccountManagement
{
    public class U8Account
    {
        private string serviceSign;
        private string userID;

        public string ServiceSign { get => serviceSign; set => serviceSign = value; }
        public string UserID { get => userID; set => userID = value; }

        public U8Account(string serviceSign, string userID)
        {
            this.ServiceSign = serviceSign;
            this.UserID = userID;
        }
    } 
}
