/*
 * Dispatches private-layout menu actions by action ID: save as, save or delete the active
 * scenario's private layout, save the layouts of every open tab, or delete all of the user's
 * private layouts. Single-scenario saves wrap the action type in a ScenarioParameter and hand it
 * to ScenarioMiner.ActiveScenario.DoAction, doing nothing when no scenario is active. The delete
 * actions call ScenarioHelper.DeletePrivateScenario with ScenarioMiner.UserID. Delete and save-all
 * results are reported through an OK message box.
 */
using System;
using System.Windows.Forms;
using System.Text;
using UFIDA.U8.Portal.Framework;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Framework.Actions;
using UFIDA.U8.Portal.Framework.Internals;
using UFIDA.U8.Portal.Scenario.Runtime;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using UFIDA.U8.Portal.Scenario.Common.Repository;
using UFIDA.U8.Portal.Scenario.Common.ScenarioConfig;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    /// <summary>
    /// 场景私有布局的有关操作
    /// </summary>
    public class ScenarioPrivate
    {
        /// <summary>
        /// 执行相关操作
        /// </summary>
        /// <param name="action"></param>
        public static void DoAction(IAction action)
        {
            // IDs not listed fall through with no effect; a null action throws
            // NullReferenceException when Id is read.
            switch(action.Id)
            {
                case "SaveAsPrivateLayout"://保存私有布局
                    SaveAsPrivateLayout();
                    break;
                case "SaveAllAsPrivateLayouts"://保存所有私有布局
                    SaveAllAsPrivateLayouts();
                    break;
                case "DeletePrivateLayout"://删除私有布局
                    DeletePrivateLayout();
                    break;
                case "DeleteAllPrivateLayouts"://删除所有私有布局
                    DeleteAllPrivateLayouts();
                    break;
                case "SaveAs"://另存为
                    SaveAs();
                    break;
            }
        }

        

        /// <summary>
        /// 另存为场景
        /// </summary>
        private static void SaveAs()
        {
            ScenarioParameter argument = new ScenarioParameter();
            argument.ActionType = "SaveAs";
            IScenario scenario = ScenarioMiner.ActiveScenario;
            if (scenario != null)
            {
                scenario.DoAction(argument);
            }
        }

        /// <summary>
        /// 保存私有布局（保存并写入数据库）
        /// </summary>
        private static void SaveAsPrivateLayout()
        {
            ScenarioParameter argument = new ScenarioParameter();
            argument.ActionType = "SaveAsPrivateLayout";
            // The flag is true here and false in SaveAllAsPrivateLayouts, which shows one combined
            // message after all tabs are processed.
            argument.ParamValues.Add("showMessage",true);
            IScenario scenario = ScenarioMiner.ActiveScenario;
            if (scenario != null)
            {
                bool b = System.Convert.ToBoolean(scenario.DoAction(argument));
            }
        }

        /// <summary>
        /// 另存所有视图的私有布局（保存并写入数据库）
        /// </summary>
        private static void SaveAllAsPrivateLayouts()
        {
            ScenarioParameter argument = new ScenarioParameter();
            argument.ActionType = "SaveAsPrivateLayout";
            argument.ParamValues.Add("showMessage", false);
            IScenario scenario = null;
            bool result = true;
            // Walks every tab group leaf from FirstLeaf through NextLeaf until null, visiting each
            // tab page's scenario and skipping null and design-time ones.
            Crownwood.DotNetMagic.Controls.TabGroupLeaf aTabGroupLeaf = ScenarioManager.Instance.TabbedGroups.FirstLeaf();
            try
            {
                while (aTabGroupLeaf != null)
                {
                    foreach (UFIDATagPage tagPage in aTabGroupLeaf.TabPages)
                    {
                        scenario = tagPage.Scenario;
                        if (scenario != null && !scenario.AtDesignTime)
                        {
                            // Because && short-circuits, once one save returns false, DoAction is
                            // not called for the remaining scenarios.
                            result = result && System.Convert.ToBoolean(scenario.DoAction(argument));
                        }
                    }
                    aTabGroupLeaf = ScenarioManager.Instance.TabbedGroups.NextLeaf(aTabGroupLeaf);
                }
                // scenario holds the Scenario of the last tab page visited, so success is shown
                // only when every save succeeded and that last page had a scenario; with no tab
                // pages at all the failure message appears.
                if (result && scenario != null)
                {
                    ShowMessage(SR.GetString("menu.saveAllPrivateLayout.sucessfully"), SR.GetString("menu.CustomizationLayoutCaption"));
                }
                else
                {
                    ShowMessage(SR.GetString("s.tasksavefailed"), SR.GetString("menu.CustomizationLayoutCaption"));
                }
            }
            catch (System.Exception)
            {
                // Any exception, including one from Convert.ToBoolean on a DoAction result, is
                // only traced, and no message box appears.
                DBG.DbgTrace("SaveAllAsPrivateLayouts另存所有私有布局失败");
            }
        }

        /// <summary>
        /// 删除当前私有布局
        /// </summary>
        private static void DeletePrivateLayout()
        {
            IScenario scenario = ScenarioMiner.ActiveScenario;
            if (scenario != null)
            {
                // Deletes by scenario ID, user and menu ID; a false result shows the no-restore
                // message instead.
                bool b = ScenarioHelper.DeletePrivateScenario(scenario.ID, ScenarioMiner.UserID,scenario.MenuID);
                if (b)
                {
                    ShowMessage(SR.GetString("menu.deletePrivateLayout.sucessfully"), SR.GetString("menu.CustomizationLayoutCaption"));
                    return;
                }
                else
                {
                        ShowMessage(SR.GetString("s.noRestore"), SR.GetString("menu.CustomizationLayoutCaption"));//没有可恢复的默认视图!
                }
            }
        }

        /// <summary>
        /// 删除所有私有布局
        /// </summary>
        private static void DeleteAllPrivateLayouts()
        {
                // Unlike DeletePrivateLayout, this does not depend on an active scenario.
                bool b = ScenarioHelper.DeletePrivateScenario(string.Empty, ScenarioMiner.UserID,string.Empty);//删除整个私有系列的布局 
                if (b)
                {
                    ShowMessage(SR.GetString("menu.deleteAllPrivateLayout.sucessfully"), SR.GetString("menu.CustomizationLayoutCaption"));
                    return;
                }
                else
                {
                    ShowMessage(SR.GetString("s.noRestore"), SR.GetString("menu.CustomizationLayoutCaption"));//没有可恢复的默认视图!
                }
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="text">消息文本</param>
        /// <param name="caption">消息标题</param>
        internal static void ShowMessage(string text, string caption)
        {
            // Shows a modal OK box with the information icon, blocking until the user closes it.
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        
    }
}
