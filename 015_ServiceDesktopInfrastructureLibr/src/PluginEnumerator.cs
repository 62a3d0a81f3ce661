/*
 * Reads plugin and plugin-category records from the database and turns them into info objects,
 * caching each list on its first request. The database object is created lazily by whichever
 * Create method runs first, and both methods then share it. Later calls return the same cached
 * list, so database changes are not seen while this enumerator instance is in use.
 */
using System.Collections.Generic;
using System.Text;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure.DB;
using System.IO;
using ServiceDesktop.Infrastructure.Library.Services;
using System.Drawing;

namespace ServiceDesktop.Infrastructure.Library.Services
{
    public class PluginEnumerator:IPluginEnumerator
    {
        iSDDataBase _db;
        /// <summary>
        /// Null until the first EnumeratePlugins call; an empty table still yields a non-null empty
        /// list, so the table is not read again.
        /// </summary>
        IList<IPluginInfo> _pluginCache;
        IList<IPluginCategoryInfo> _pluginCategoryCache;

        public IList<IPluginInfo> EnumeratePlugins()
        {
            if (_pluginCache == null)
                _pluginCache = CreatePlugins();

            return _pluginCache;
        }

        IList<IPluginInfo> CreatePlugins()
        {
            if(_db==null)
                _db=new iSDDataBase ();
            
            System.Data.DataTable dt=_db.GetPluginData ();
            List<IPluginInfo> plugins = new List<IPluginInfo>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                Image icon = null;
                string iconFile = dr.GetString("Icon");
                // When the file does not exist, or the path is null, the plugin gets no icon
                // instead of failing.
                if (File.Exists(iconFile))
                    icon = new Bitmap(iconFile);

                PluginInfo pluginInfo = new PluginInfo(dr.GetString("Key"), dr.GetString("Title"), dr.GetString("ModuleFile"), dr.GetString("Category"), icon, dr.GetInt("Order"), dr.GetBool("IsRefreshAdmin"),dr.GetBool("IsNeedLogin"),dr.GetBool("IsNeedDog"));
                plugins.Add(pluginInfo);
            }
                return plugins ;
        }

        public IList<IPluginCategoryInfo> EnumeratePluginCategories()
        {
            // Uses the same lazy caching as EnumeratePlugins, held in its own field.
            if (_pluginCategoryCache == null)
                _pluginCategoryCache = CreatePluginCategories();

            return _pluginCategoryCache;
        }

        IList<IPluginCategoryInfo> CreatePluginCategories()
        {
            if(_db==null)
                _db=new iSDDataBase ();
            
            System.Data.DataTable dt=_db.GetPluginCategoryData ();
            List<IPluginCategoryInfo> pluginCategories = new List<IPluginCategoryInfo>();
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                PluginCategoryInfo pluginCategory = new PluginCategoryInfo(dr.GetString("Key"), dr.GetString("Title"),dr.GetInt("Order"));
                pluginCategories.Add(pluginCategory);
            }

            return pluginCategories;
        }
    }
}
