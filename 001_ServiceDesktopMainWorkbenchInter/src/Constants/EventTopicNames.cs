/*
 * Supplies shared event topic name strings as compile-time constants.
 */
namespace ServiceDesktop.MainWorkbench.Interface.Constants
{
    public class EventTopicNames
    {
        public const string Guide = "Guide";
    }
}
