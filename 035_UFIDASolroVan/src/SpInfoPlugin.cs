using System;
using System.Windows.Forms;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Infrastructure.Interface;
using ServiceDesktop.Infrastructure.Interface.Services;
using UFIDA.SolroVan.CommonLib;

namespace UFIDA.SolroVan
{
    /// <summary>
    /// 补丁安装信息功能代理模块.
    /// </summary>
    public class SpInfoPlugin : TabPluginWorkItem
    {
        /// <summary>
        /// The function to create the guide form.
        /// </summary>
        /// <param name="args">Argument of plugin initialization.</param>
        /// <returns>The form of the plugin.</returns>
        protected override PluginView CreateView(PluginInitArgs args)
        {
            //Create the plugin view
            return this.OnStart();
        }

        /// <summary>
        /// 打开补丁安装信息对话框.
        /// </summary>
        public SpInfoForm OnStart()
        {
            // This has the same product gate as the settings tab, but there is no Initialize call
            // and no old-client check before building this form.
            if (Start.Instance.HasProduct)
            {
                Version version_u8 = RegHelper.GetU8Version();

                SpInfoForm form = new SpInfoForm();

                //记录用户行为数据
                base.ActionRecordService.UserActionRecord(UserActionFrom.功能入口,
                    UserActionName.补丁安装信息);
                return form;
            }
            else
            {
                // Null is returned after the notice, and CreateView hands it straight back to the
                // host.
                MessageBox.Show("您没有安装U8产品，暂不能查看补丁安装信息！", "iSD示例绿色服务桌面", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
        }
    }
}
