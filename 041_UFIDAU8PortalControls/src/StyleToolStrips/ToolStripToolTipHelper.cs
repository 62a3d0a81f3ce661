/*
 * Shows tool strip item tooltips through the owning ToolStrip's non-public ToolTip, after the
 * constructor switches off the strip's built-in item tooltips. The caller feeds mouse moves to
 * ShowToolTip, which calls UpdateToolTip only when the pointer reaches a different non-null item.
 * On first use UpdateToolTip fetches the ToolTip and three of its non-public methods by reflection
 * and caches them; each display hides the current tip, positions the new one below the cursor,
 * sets its text and starts its timer. HideToolTip hides the tip, and clear drops the owner
 * reference.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace UFIDA.U8.Portal.Controls.StyleToolStrips
{
    public class ToolStripToolTipHelper
    {
        private ToolStrip owner;
        private MethodInfo methodSetTrackPosition;
        private MethodInfo methodSetTool;
        private MethodInfo methodStartTimer;
        /// <summary>
        /// Null while the pointer is over no item, so moving off an item and back onto it shows its
        /// tooltip again.
        /// </summary>
        private ToolStripItem lastActivetem = null;
        private ToolTip tooltip = null;
        /// <summary>
        /// When false, ShowToolTip returns at once and lastActivetem is left unchanged.
        /// </summary>
        public bool useCustomTooltip = true;
        public ToolStripToolTipHelper(ToolStrip toolStrip)
        {
            this.owner = toolStrip;
            owner.ShowItemToolTips = false;
        }
        public void ShowToolTip(MouseEventArgs mea)
        {
            if (!useCustomTooltip)
            {
                return;
            }
            ToolStripItem item = owner.GetItemAt(mea.X, mea.Y);
            if (item != null && item != lastActivetem)
            {
                UpdateToolTip(item);
            }
            lastActivetem = item;
        }

        public void clear()
        {
            // Releases only the owner reference; every other method uses owner, so call this last.
            owner = null;
        }

        public void HideToolTip()
        {
            if (tooltip != null)
            {
                try
                {
                    tooltip.Hide(owner);
                }
                catch
                {//多线程时可能有问题
                }
            }
        }

        private void UpdateToolTip(ToolStripItem item)
        {
            if (tooltip == null)
            {
                // Reflection lookups run once per helper, while tooltip is still null, and are
                // reused for later items.
                PropertyInfo pInfo = owner.GetType().GetProperty("ToolTip", BindingFlags.NonPublic | BindingFlags.Instance);
                tooltip = pInfo.GetValue(owner, null) as ToolTip;
                Type tooltipType = tooltip.GetType();
                if (methodSetTrackPosition == null)
                {
                    methodSetTrackPosition = tooltipType.GetMethod("SetTrackPosition", BindingFlags.NonPublic | BindingFlags.Instance);
                }

                if (methodSetTool == null)
                {
                    methodSetTool = tooltipType.GetMethod("SetTool", BindingFlags.NonPublic | BindingFlags.Instance);
                }

                if (methodStartTimer == null)
                {
                    methodStartTimer = tooltipType.GetMethod("StartTimer", BindingFlags.NonPublic | BindingFlags.Instance);
                } 
            }
            if (tooltip != null)
            {
                try
                {
                    tooltip.Hide(owner);
                }
                catch
                {//多线程时可能有问题
                }

                try
                {
                    tooltip.Active = true;

                    Point pt = Cursor.Position;
                    // Moves the tip below the cursor image: with a 32-pixel cursor and hotspot Y 0
                    // the tip sits 32 pixels under the cursor point.
                    pt.Y += owner.Cursor.Size.Height - owner.Cursor.HotSpot.Y;
                    int x = pt.X;
                    int y = pt.Y;
                    methodSetTrackPosition.Invoke(tooltip, new object[] { x, y });
                    methodSetTool.Invoke(tooltip, new object[] { owner, item.ToolTipText, 2, pt });
                    // The timer delay is twice AutomaticDelay, e.g. 1000 ms for the ToolTip
                    // default of 500.
                    methodStartTimer.Invoke(tooltip, new object[] { owner, tooltip.AutomaticDelay * 2 });
                }
                catch (Exception )
                {
                }
            }
        }

    }
}
