/*
 * Presenter for ISPQView that forwards user-state changes to the view and supplies a handled count
 * for the last three months. Get400HandledCount loads a plugin module into the root work item,
 * then resolves I400QueryService and queries it. The observable wrapper runs that whole sequence
 * off the calling thread.
 */
using System;
using System.Reactive.Linq;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using ServiceDesktop.AccountManagement.Interface;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.EnterpriseAuth.Interface;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.MainWorkbench.Interface.Services;

namespace ServiceDesktop.MainWorkbench.Views
{
    public class SPQViewPresenter : Presenter<ISPQView>
    {
        private IUserSelectService UserSelectService
        {
            get
            {
                return WorkItem.Services.Get<IUserSelectService>();
            }
        }
        /// <summary>
        /// ThreadOption.UserInterface delivers the event on the UI thread, so the view can update
        /// its controls directly.
        /// </summary>
        [EventSubscription("UserStateChanged", Thread = ThreadOption.UserInterface)]
        public void UserSelectService_UserChanged(object sender, UserStateChangedEventArgs e)
        {
            this.View.OnUserChanged(e);
        }

        public QuestionCount Get400HandledCount(ProductData productData)
        {
            IModuleLoaderService moduleLoader = WorkItem.Services.Get<IModuleLoaderService>();
            // The service lookup runs only after this load, so a service that this module adds is
            // visible to Get.
            moduleLoader.Load(WorkItem.RootWorkItem, new ModuleInfo("Plugins\\SPQ\\ServiceDesktop.Plugins.SPQ.dll"));

            var _400Service = WorkItem.Services.Get<I400QueryService>();
            var now = DateTime.Now;
            // The range runs from three calendar months ago to the current local time.
            var daTotal = _400Service.Get400HandledCount(productData, now.AddMonths(-3), now);
            return new QuestionCount(daTotal);
        }

        public IObservable<QuestionCount> Get400HandledCountObservable(ProductData productData)
        {
            return Observable.Start(() => Get400HandledCount(productData));
        }
    }
}
