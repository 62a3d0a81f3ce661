using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Log;

namespace ServiceDesktop.Infrastructure.Shell.Services
{
    /// <summary>
    /// Records each use of a function, where it was opened from and what it was, as a line in the
    /// desktop's log; the enum members are recorded by their codes.
    /// </summary>
    public class ActionRecordService : IActionRecordService
    {
        public void UserActionRecord(string ActionFrom, string ActionName)
        {
            Logger.InfoFormat("[ActionRecord] from {0}, action {1}", ActionFrom, ActionName);
        }

        public void UserActionRecord(UserActionFrom actionFrom, UserActionName actionName)
        {
            UserActionRecord((int)actionFrom + " " + actionFrom, (int)actionName + " " + actionName);
        }
    }
}
