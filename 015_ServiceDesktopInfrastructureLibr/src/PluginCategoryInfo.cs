using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.Infrastructure.Library.Services
{
    /// <summary>
    /// A plugin category as a row of the PluginCategories table describes it; the title is its Name.
    /// </summary>
    public class PluginCategoryInfo : IPluginCategoryInfo
    {
        public PluginCategoryInfo(string key, string title, int order)
        {
            Key = key;
            Name = title;
            Order = order;
        }

        public string Key { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
    }
}
