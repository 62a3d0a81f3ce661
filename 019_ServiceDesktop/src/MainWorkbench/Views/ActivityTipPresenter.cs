using ServiceDesktop.Infrastructure.Interface;

namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// The activity tip's presenter. No address of an activity page stands anywhere (no
    /// iSDLocalURL.xml key, no caller of IActivityTip.Show), so it opens none, and the tip stays
    /// hidden, as its designer starts it.
    /// </summary>
    public class ActivityTipPresenter : Presenter<IActivityTip>
    {
    }
}
