/*
 * Exposes each skin image as a static property that passes a fixed file name to
 * ResourceLoader.GetImage. The file is therefore resolved inside the skin folder chosen by
 * Skin.xml, and the property returns null instead of throwing when the file is missing or
 * unreadable. No property keeps its own copy; all image state lives in the loader's path-keyed
 * cache.
 */
using System.Drawing;

namespace UFIDA.U8.Portal.Controls.Properties
{
    public class Resources
    {
        /// <summary>
        /// Delegates to ResourceLoader.GetImage, so the name is appended to the configured skin
        /// folder. If no Skin.xml was read, the name is used as given, relative to the current
        /// directory.
        /// </summary>
        internal static Image LoadBitmap(string imageName)
        {
            return ResourceLoader.GetImage(imageName);
        }

        /// <summary>
        /// Each getter runs the lookup on every access. After the first successful load the cache
        /// returns the same Image instance, so a caller that disposes it breaks every other user. A
        /// file that failed to load is read again on each access.
        /// </summary>
        internal static Image bottom
        {
            get
            {
                 return LoadBitmap("bottom.png");
            }
        }

        /// <summary>
        /// closeButton, maxButton and minButton each read their own file, so a skin folder missing
        /// one gets null only for that property.
        /// </summary>
        internal static Image closeButton
        {
            get
            {
                 return LoadBitmap("closeButton.png");
            }
        }

        /// <summary>
        /// The file name string "Controlbar.png" differs in case from the property name; the
        /// string, not the property name, decides which file is read.
        /// </summary>
        internal static Image ControlBar
        {
            get
            {
                 return LoadBitmap("Controlbar.png");
            }
        }

        internal static Image cut
        {
            get
            {
                 return LoadBitmap("cut.png");
            }
        }

        internal static Image cut_v
        {
            get
            {
                 return LoadBitmap("cut_v.png");
            }
        }

        internal static Image glassframe
        {
            get
            {
                 return LoadBitmap("glassframe.png");
            }
        }

        internal static Image left_bottom_right
        {
            get
            {
                 return LoadBitmap("left_bottom_right.png");
            }
        }

        internal static Image maxButton
        {
            get
            {
                 return LoadBitmap("maxButton.png");
            }
        }

        internal static Image minButton
        {
            get
            {
                 return LoadBitmap("minButton.png");
            }
        }

        internal static Image OverFlowButton
        {
            get
            {
                 return LoadBitmap("OverFlowButton.png");
            }
        }

        internal static Image page_bg
        {
            get
            {
                 return LoadBitmap("page_bg.png");
            }
        }

        internal static Image page_highlight
        {
            get
            {
                 return LoadBitmap("page_highlight.png");
            }
        }

        internal static Image personal_highlight
        {
            get
            {
                 return LoadBitmap("personal_highlight.png");
            }
        }

        internal static Image right_bottom
        {
            get
            {
                 return LoadBitmap("right_bottom.png");
            }
        }

        /// <summary>
        /// The search images below map one to one onto files with the same names. Each is a
        /// separate cache entry, so a missing file affects only its own property.
        /// </summary>
        internal static Image search
        {
            get
            {
                 return LoadBitmap("search.png");
            }
        }

        internal static Image search_back
        {
            get
            {
                 return LoadBitmap("search_back.png");
            }
        }

        internal static Image search_blue
        {
            get
            {
                 return LoadBitmap("search_blue.png");
            }
        }

        internal static Image search_input
        {
            get
            {
                 return LoadBitmap("search_input.png");
            }
        }

        internal static Image search_input_blue
        {
            get
            {
                 return LoadBitmap("search_input_blue.png");
            }
        }

        internal static Image search_off
        {
            get
            {
                 return LoadBitmap("search_off.png");
            }
        }

        internal static Image SearchCloseHover
        {
            get
            {
                 return LoadBitmap("SearchCloseHover.png");
            }
        }

        internal static Image SearchCloseNormal
        {
            get
            {
                 return LoadBitmap("SearchCloseNormal.png");
            }
        }

        /// <summary>
        /// StandardToolbar_Background and toolbar_Background read two different files, each passed
        /// on exactly as spelled.
        /// </summary>
        internal static Image StandardToolbar_Background
        {
            get
            {
                 return LoadBitmap("StandardToolbar_Background.png");
            }
        }

        internal static Image toolbar_Background
        {
            get
            {
                 return LoadBitmap("toolbar_Background.png");
            }
        }

        /// <summary>
        /// The large toolbar images are split into separate hover, select and stroke files with top
        /// and bottom parts. Each property loads only its own piece, so any combining happens in
        /// the code that draws them.
        /// </summary>
        internal static Image toolbar_big_hover
        {
            get
            {
                 return LoadBitmap("toolbar_big_hover.png");
            }
        }

        internal static Image toolbar_big_hover_bottom
        {
            get
            {
                 return LoadBitmap("toolbar_big_hover_bottom.png");
            }
        }

        internal static Image toolbar_big_hover_top
        {
            get
            {
                 return LoadBitmap("toolbar_big_hover_top.png");
            }
        }

        internal static Image toolbar_big_select
        {
            get
            {
                 return LoadBitmap("toolbar_big_select.png");
            }
        }

        internal static Image toolbar_big_select_bottom
        {
            get
            {
                 return LoadBitmap("toolbar_big_select_bottom.png");
            }
        }

        internal static Image toolbar_big_select_top
        {
            get
            {
                 return LoadBitmap("toolbar_big_select_top.png");
            }
        }

        internal static Image toolbar_big_stroke_bottom
        {
            get
            {
                 return LoadBitmap("toolbar_big_stroke_bottom.png");
            }
        }

        internal static Image toolbar_big_stroke_top
        {
            get
            {
                 return LoadBitmap("toolbar_big_stroke_top.png");
            }
        }

        /// <summary>
        /// The four checkbox images are independent files and cache entries; nothing here picks
        /// between them, since the caller chooses which property to read.
        /// </summary>
        internal static Image toolbar_checkbox
        {
            get
            {
                 return LoadBitmap("toolbar_checkbox.png");
            }
        }

        internal static Image toolbar_checkbox_hover
        {
            get
            {
                 return LoadBitmap("toolbar_checkbox_hover.png");
            }
        }

        internal static Image toolbar_checkbox_select
        {
            get
            {
                 return LoadBitmap("toolbar_checkbox_select.png");
            }
        }

        internal static Image toolbar_checkbox_select_hover
        {
            get
            {
                 return LoadBitmap("toolbar_checkbox_select_hover.png");
            }
        }

        internal static Image toolbar_cut
        {
            get
            {
                 return LoadBitmap("toolbar_cut.png");
            }
        }

        internal static Image toolbar_dropdown_list_hover
        {
            get
            {
                 return LoadBitmap("toolbar_dropdown_list_hover.png");
            }
        }

        internal static Image toolbar_dropdown_list_selected
        {
            get
            {
                 return LoadBitmap("toolbar_dropdown_list_selected.png");
            }
        }

        internal static Image toolbar_dropdown_panel
        {
            get
            {
                 return LoadBitmap("toolbar_dropdown_panel.png");
            }
        }

        internal static Image ToolBar_OverFlow
        {
            get
            {
                 return LoadBitmap("ToolBar_OverFlow.png");
            }
        }

        /// <summary>
        /// The small toolbar pieces follow the same pattern as the large ones, with left and right
        /// parts instead of top and bottom.
        /// </summary>
        internal static Image toolbar_small_hover
        {
            get
            {
                 return LoadBitmap("toolbar_small_hover.png");
            }
        }

        internal static Image toolbar_small_hover_left
        {
            get
            {
                 return LoadBitmap("toolbar_small_hover_left.png");
            }
        }

        internal static Image toolbar_small_hover_right
        {
            get
            {
                 return LoadBitmap("toolbar_small_hover_right.png");
            }
        }

        internal static Image toolbar_small_select
        {
            get
            {
                 return LoadBitmap("toolbar_small_select.png");
            }
        }

        internal static Image toolbar_small_select_left
        {
            get
            {
                 return LoadBitmap("toolbar_small_select_left.png");
            }
        }

        internal static Image toolbar_small_select_right
        {
            get
            {
                 return LoadBitmap("toolbar_small_select_right.png");
            }
        }

        internal static Image toolbar_small_stroke_left
        {
            get
            {
                 return LoadBitmap("toolbar_small_stroke_left.png");
            }
        }

        internal static Image toolbar_small_stroke_right
        {
            get
            {
                 return LoadBitmap("toolbar_small_stroke_right.png");
            }
        }

        internal static Image top
        {
            get
            {
                 return LoadBitmap("top.png");
            }
        }

        /// <summary>
        /// The window_* images are looked up exactly like the others; a skin that lacks them yields
        /// null for these properties only.
        /// </summary>
        internal static Image window_down
        {
            get
            {
                 return LoadBitmap("window_down.png");
            }
        }

        internal static Image window_fix
        {
            get
            {
                 return LoadBitmap("window_fix.png");
            }
        }

        internal static Image window_float
        {
            get
            {
                 return LoadBitmap("window_float.png");
            }
        }

        internal static Image window_off
        {
            get
            {
                 return LoadBitmap("window_off.png");
            }
        }

        internal static Image window_titlebar
        {
            get
            {
                 return LoadBitmap("window_titlebar.png");
            }
        }

        /// <summary>
        /// ISD and UTU read files with an icon_ prefix that their property names leave out, so
        /// searching for the property name will not find the file.
        /// </summary>
        internal static Image ISD
        {
            get
            {
                return LoadBitmap("icon_ISD.png");
            }
        }

        /// <summary>
        /// These three load .bmp files rather than .png; Image.FromFile decodes by file content, so
        /// the same loader handles both formats.
        /// </summary>
        internal static Image ISD_CN
        {
            get
            {
                return LoadBitmap("ISDExmaple_CN.bmp");
            }
        }

        internal static Image ISD_TW
        {
            get
            {
                return LoadBitmap("ISDExmaple_TW.bmp");
            }
        }

        internal static Image ISD_EN
        {
            get
            {
                return LoadBitmap("ISDExmaple_EN.bmp");
            }
        }

        internal static Image ISD_DropDown
        {
            get
            {
                return LoadBitmap("ISD_DropDown.png");
            }
        }

        internal static Image UTU
        {
            get
            {
                return LoadBitmap("icon_UTU.png");
            }
        }

        /// <summary>
        /// Line is read from the skin folder and cached like every other image above.
        /// </summary>
        internal static Image Line
        {
            get
            {
                return LoadBitmap("Line.png");
            }
        }
    }
}
