/*
 * A combo editor that lists three languages, each with a culture code as its value, a display name
 * and a flag image. Items exist only after InitLanguage runs; it clears the list and, outside
 * design mode, rebuilds the items and restyles the control. SelectedLanguage converts between a
 * culture code and the matching item. IsShowText is read only inside InitLanguage, so it must be
 * set before that call.
 */
using System.ComponentModel;
using System.Resources;
using Infragistics.Win.UltraWinEditors;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;
using UFIDA.U8.ECE.UTU.Client.UI.Controls;

namespace UFIDA.U8.ECE.UTU.Common.UIControls
{
    /// <summary>
    /// 支持多语言选择的控件
    /// </summary>
    public class LanguageComboEditor :UltraComboEditor
    {
        private bool _isShowText;

        /// <summary>
        /// The order must match the images loaded in InitLanguage, which are paired with these
        /// entries by position.
        /// </summary>
        private static readonly UTUContractTuple<string, string>[] Languages = new UTUContractTuple<string, string>[]
                                                                              {
                                                                                  new UTUContractTuple<string, string
                                                                                  >("zh-CN", "简体中文"),
                                                                                  new UTUContractTuple<string, string
                                                                                  >("en-US", "English\u3000"),
                                                                                  new UTUContractTuple<string, string
                                                                                  >("zh-TW", "繁體中文")
                                                                              };

        /// <summary>
        /// Static, so it is shared by every instance and reloaded on each InitLanguage call.
        /// </summary>
        private static Image[] _images;

        public bool IsShowText
        {
            get { return _isShowText; }
            set { _isShowText = value; }
        }


        /// <summary>
        /// 初始化控件显示语言。
        /// </summary>
        public void InitLanguage()
        {
            // In design mode this is the final appearance. At runtime the Appearance object is
            // replaced further down.
            this.Appearance.ForeColor = Color.Transparent;
            this.Appearance.ImageHAlign = HAlign.Center;
            this.Appearance.ImageVAlign = VAlign.Middle;
            this.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.Items.Clear();
            if (!DesignMode)
            {
                _images = new Image[] { Theme.SetBackImage("cn.png"), Theme.SetBackImage("en.png"), Theme.SetBackImage("tw.png") };

                this.DropDownStyle = Infragistics.Win.DropDownStyle.Default;

                // i walks _images in step with Languages. A language added without a matching
                // image would index past the end of the array.
                int i = 0;
                foreach (var t in Languages)
                {
                    var appearance = new Infragistics.Win.Appearance
                                         {
                                             BackColor = Color.Transparent,
                                             TextHAlign = HAlign.Left,
                                             Image = _images[i],
                                             ImageHAlign = HAlign.Left
                                         };
                    var item = new ValueListItem(t.Item1, t.Item2) { Appearance = appearance };
                    i++;
                    this.Items.Add(item);
                }
                // A new Appearance object discards the ForeColor and image alignment set above, so
                // text becomes visible unless the IsShowText check below hides it again.
                this.Appearance = new Infragistics.Win.Appearance
                                    {                                  
                                        TextHAlign = HAlign.Left,
                                        BackColor = Color.Transparent,
                                        BorderColor = Color.Transparent
                                    };
                this.BackColor = Color.Transparent;
                this.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
                this.DropDownButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
                this.ItemAppearance = new Infragistics.Win.Appearance { BorderColor = Color.FromArgb(171, 193, 222) };
            }
            if (!_isShowText)
            {
                this.Appearance.ForeColor = Color.Transparent;
            }
        }
        /// <summary>
        /// 获取或设置当前选中的语言 值在 zh-CN en-US zh-TW 之间
        /// </summary>
        [Browsable(false)]
        public string SelectedLanguage
        {
            get
            {
                // Returns "zh-CN" whenever nothing is selected, including before InitLanguage has
                // added any items.
                if(this.SelectedItem == null)
                {
                    return "zh-CN";
                }
                // The cast holds for items built by InitLanguage, whose values are strings.
                return (string)this.SelectedItem.DataValue;    
            }
            set
            {
                // The comparison is exact and case-sensitive, so "zh-cn" matches nothing. An
                // unmatched value leaves the current selection unchanged.
                foreach (var item in Items)
                {
                    string lang = item.DataValue.ToString();
                    if (lang == value)
                    {
                        this.SelectedItem = item;
                        return;
                    }
                }
            }
        }

        public LanguageComboEditor()
        {
        }
    }
}
