using System.Drawing;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.Infrastructure.Library.Services
{
    /// <summary>
    /// A plugin as a row of the Plugins table describes it; the title is the plugin's Name.
    /// </summary>
    public class PluginInfo : IPluginInfo
    {
        /// <summary>
        /// The title argument is stored as Name. The Image is kept as the same reference the caller
        /// passed, so every reader of Icon shares one instance.
        /// </summary>
        public PluginInfo(string key, string title, string moduleFile, string category, Image icon, int order, bool isRefreshAdmin, bool isNeedLogin, bool isNeedDog)
        {
            // Fields are assigned only here, so an instance never changes after construction.
            _key = key;
            _name = title;
            _moduleFile = moduleFile;
            _category = category;
            _icon = icon;
            _order = order;
            _isRefreshAdmin = isRefreshAdmin;
            _isNeedLogin = isNeedLogin;
            _isNeedDog = isNeedDog;
        }

        public string Key { get { return _key; } }
        public string Name { get { return _name; } }
        public string ModuleFile { get { return _moduleFile; } }
        public string Category { get { return _category; } }
        public Image Icon { get { return _icon; } }
        public int Order { get { return _order; } }
        public bool IsRefreshAdmin { get { return _isRefreshAdmin; } }
        public bool IsNeedLogin { get { return _isNeedLogin; } }
        public bool IsNeedDog { get { return _isNeedDog; } }

        #region Fields

        private string _key;
        private string _name;
        private string _moduleFile;
        private string _category;
        private Image _icon;
        private int _order;
        private bool _isRefreshAdmin;
        private bool _isNeedLogin;
        private bool _isNeedDog;

        #endregion
    }
}
