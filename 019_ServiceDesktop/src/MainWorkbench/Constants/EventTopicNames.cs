/*
 * String constants that name event topics, so publishers and subscribers use one spelling per
 * topic.
 */
using Microsoft.Practices.CompositeUI;

namespace ServiceDesktop.MainWorkbench.Constants
{
    public class EventTopicNames
    {
        public const string SlideToMore = "SlideToMore";
        public const string FavoriteAppsChanged = "FavoriteAppsChanged";
        public const string QuestionForMeStateChanged = "QuestionForMeStateChanged";
    }
}
