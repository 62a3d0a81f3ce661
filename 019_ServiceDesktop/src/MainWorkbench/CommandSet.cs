/*
 * Holds one shared command per plugin. Each is a PluginInvokeCommand built on first access from
 * the static WorkItem and a plugin type name, then cached in a static field for every later
 * caller. WorkItem must therefore be set before any command property is read. Replacing WorkItem
 * later does not rebuild commands that are already cached.
 */
using ServiceDesktop.Infrastructure;
using ServiceDesktop.Infrastructure.Interface;

using Microsoft.Practices.CompositeUI;

namespace ServiceDesktop.MainWorkbench
{
    public static class CommandSet
    {
        /// <summary>
        /// These backing fields are set only by their getters, so a null field means its command
        /// has not been requested yet.
        /// </summary>
        static ICommand _icc = null;
        static ICommand _qa = null;
        static ICommand _spq = null;
        static ICommand _iCCQuery;
        static ICommand _400QueryField;
        static ICommand _serviceReport;

        /// <summary>
        /// 工作项，用于创建插件调用命令
        /// </summary>
        public static WorkItem WorkItem { get; set; }

        /// <summary>
        /// ICC插件调用命令，它可以被主工作台内置菜单所使用，也可以应用到模块Sider和ToolSider中
        /// </summary>
        public static ICommand ICC  
        {
            get
            {
                // The first read builds the command and every later read returns the same
                // instance, so all menus and siders using it share one object. The plugin is named
                // only by this full type name string, which the compiler does not check.
                if (_icc == null)
                    _icc = new PluginInvokeCommand(WorkItem, "ServiceDesktop.Plugins.ICC.ICCPlugin");

                return _icc;
            }
        }
         
        /// <summary>
        /// 知识库插件调用命令，它可以被主工作台内置菜单所使用，也可以应用到模块Sider和ToolSider中
        /// </summary>
        public static ICommand QA
        {
            get
            {
                if (_qa == null)
                    _qa = new PluginInvokeCommand(WorkItem, "ServiceDesktop.Plugins.U8QA.U8QAPlugin");

                return _qa;
            }
        }

        /// <summary>
        /// 服务专区插件调用命令，它可以被主工作台内置菜单所使用，也可以应用到模块Sider和ToolSider中
        /// </summary>
        public static ICommand SPQ
        {
            get
            {
                if (_spq == null)
                    _spq = new PluginInvokeCommand(WorkItem, "ServiceDesktop.Plugins.SPQ.SPQPlugin");

                return _spq;
            }
        }

        /// <summary>
        /// ICC查询插件调用命令，它可以被主工作台内置菜单所使用，也可以应用到模块Sider和ToolSider中
        /// </summary>
        public static ICommand ICCQuery
        {
            get
            {
                if (_iCCQuery == null)
                    _iCCQuery = new PluginInvokeCommand(WorkItem, "ServiceDesktop.Plugins.SPQ.ICCQueryPlugin");

                return _iCCQuery;
            }
        }

        /// <summary>
        /// 400查询插件调用命令，它可以被主工作台内置菜单所使用，也可以应用到模块Sider和ToolSider中
        /// </summary>
        public static ICommand _400Query
        {
            get
            {
                if (_400QueryField == null)
                    _400QueryField = new PluginInvokeCommand(WorkItem, "ServiceDesktop.Plugins.SPQ._400QueryPlugin");

                return _400QueryField;
            }
        }

        /// <summary>
        /// 服务报告插件调用命令，它可以被主工作台内置菜单所使用，也可以应用到模块Sider和ToolSider中
        /// </summary>
        public static ICommand ServiceReport
        {
            get
            {
                if (_serviceReport == null)
                    _serviceReport = new PluginInvokeCommand(WorkItem, "ServiceDesktop.Plugins.U8ServiceReport.ServiceReportPlugin");

                return _serviceReport;
            }
        }
    }

}
