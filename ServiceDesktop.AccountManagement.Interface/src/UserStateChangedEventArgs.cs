using System;

namespace ServiceDesktop.AccountManagement.Interface
{
    /// <summary>
    /// Raised by IUserSelectService when the sign-in state or the signed-in user changes. Handlers
    /// read the state and user after the change.
    /// </summary>
    public class UserStateChangedEventArgs : EventArgs
    {
        public UserStateChangedEventArgs(UserState oldState, UserState newState, UserData oldUser, UserData newUser)
        {
            _newState = newState;
            _newUser = newUser;
        }

        public UserState NewState
        {
            get { return _newState; }
        }

        /// <summary>
        /// Null when no user is signed in after the change.
        /// </summary>
        public UserData NewUser
        {
            get { return _newUser; }
        }

        #region Fields

        private UserState _newState;
        private UserData _newUser;

        #endregion
    }
}
