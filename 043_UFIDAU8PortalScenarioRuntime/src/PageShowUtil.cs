/*
 * Static helpers that walk every tab page of every leaf in the scenario manager's tabbed groups,
 * leaf by leaf in FirstLeaf/NextLeaf order, to count pages or find one already open. Pages are
 * matched either by the summed hash of menu ID and scenario ID, optionally with a design-time
 * check, or by scenario ID for home and workbench scenarios. Each finder returns true with the
 * first match in its ref argument, or false with that argument set to null.
 */
using Crownwood.DotNetMagic.Controls;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Framework.Internals;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    public class PageShowUtil
    {
        /// <summary>
        /// 取得打开的总页数
        /// </summary>
        public static int getTotalPageCount(IScenario scenario)
        {
            // Returns 0 for a null scenario. Otherwise the scenario is not used: the count covers
            // open pages of every scenario.
            int tabPagesCount = 0;
            if (scenario == null) { return tabPagesCount; }

            TabGroupLeaf groupleaf;
            for (groupleaf = ScenarioManager.Instance.TabbedGroups.FirstLeaf(); groupleaf != null; groupleaf = ScenarioManager.Instance.TabbedGroups.NextLeaf(groupleaf))
            {
                // The foreach casts each page to UFIDATagPage, so a page of another type throws
                // InvalidCastException. The same holds in every loop below.
                foreach (UFIDATagPage tabPage in groupleaf.TabPages)
                {
                    tabPagesCount++;
                }
            }
            return tabPagesCount;
        }

        /// <summary>
        /// 是否打开过一个菜单
        /// </summary>
        public static bool hasOpennedThisPageByUserClick(int thisHashCode, ref TabPage tabPageExpected, IScenario scenario)
        {
            TabGroupLeaf groupleaf;
            for (groupleaf = ScenarioManager.Instance.TabbedGroups.FirstLeaf(); groupleaf != null; groupleaf = ScenarioManager.Instance.TabbedGroups.NextLeaf(groupleaf))
            {
                foreach (UFIDATagPage tabPage in groupleaf.TabPages)
                {
                    int tabPageHashCode = getHashCodeInward(tabPage.MenuID, tabPage.Scenario.ID);
                    if (thisHashCode == tabPageHashCode && scenario.AtDesignTime == tabPage.Scenario.AtDesignTime)
                    {
                        tabPageExpected = tabPage;
                        return true;
                    }
                }

            }
            tabPageExpected = null;
            return false;
        }

        /// <summary>
        /// 是否打开过一个菜单
        /// </summary>
        /// <param name="scenarioId">只有在此场景中打开才算</param>
        public static bool hasOpennedThisPageByUserClick(ref UFIDATagPage tabPageExpected, string scenarioId, bool atDesignTime)
        {
            TabGroupLeaf groupleaf;
            for (groupleaf = ScenarioManager.Instance.TabbedGroups.FirstLeaf(); groupleaf != null; groupleaf = ScenarioManager.Instance.TabbedGroups.NextLeaf(groupleaf))
            {
                foreach (UFIDATagPage tabPage in groupleaf.TabPages)
                {
                    if (tabPage.Scenario.ScenarioType == ScenarioType.GoHomeScenario || tabPage.Scenario.ScenarioType == ScenarioType.Workbench)
                    {
                        if (tabPage.Scenario.ID == scenarioId && tabPage.Scenario.AtDesignTime == atDesignTime)
                        {
                            tabPageExpected = tabPage;
                            return true;
                        }
                    }
                }

            }
            tabPageExpected = null;
            return false;
        }
        /// <summary>
        /// 取得菜单ID与场景ID的HashCode
        /// </summary>
        public static int getHashCodeInward(string menuID, string scenarioID)
        {
            int menuIDHashCode = menuID.GetHashCode();
            int scenarioIDHashCode = scenarioID.GetHashCode();
            return menuIDHashCode + scenarioIDHashCode;
        }
        internal static bool hasOpennedThisPageByUserClick(int thisHashCode, ref TabPage tabPageExpected)
        {
            TabGroupLeaf groupleaf;
            for (groupleaf = ScenarioManager.Instance.TabbedGroups.FirstLeaf(); groupleaf != null; groupleaf = ScenarioManager.Instance.TabbedGroups.NextLeaf(groupleaf))
            {
                foreach (UFIDATagPage tabPage in groupleaf.TabPages)
                {
                    // The scenario part is fixed to string.Empty, so the match ignores the page's
                    // scenario. The caller must build thisHashCode with string.Empty too.
                    int tabPageHashCode = getHashCodeInward(tabPage.MenuID, string.Empty);
                    if (thisHashCode == tabPageHashCode)
                    {
                        tabPageExpected = tabPage;
                        return true;
                    }
                }

            }
            tabPageExpected = null;
            return false;
        }

        /// <summary>
        /// 是否有已经打开的页指定的菜单
        /// </summary>
        /// <param name="designTime">设计或非设计场景</param>
        internal static bool hasOpennedThisPageByUserClick(int thisHashCode, ref TabPage tabPageExpected, bool designTime)
        {
            TabGroupLeaf groupleaf;
            for (groupleaf = ScenarioManager.Instance.TabbedGroups.FirstLeaf(); groupleaf != null; groupleaf = ScenarioManager.Instance.TabbedGroups.NextLeaf(groupleaf))
            {
                foreach (UFIDATagPage tabPage in groupleaf.TabPages)
                {
                    int tabPageHashCode = getHashCodeInward(tabPage.MenuID, string.Empty);
                    // Same as the two-argument overload, but the page's scenario must also have
                    // the requested design-time flag.
                    if (thisHashCode == tabPageHashCode && tabPage.Scenario.AtDesignTime == designTime)
                    {
                        tabPageExpected = tabPage;
                        return true;
                    }
                }

            }
            tabPageExpected = null;
            return false;
        }
    }
}
