/*
 * Infragistics draw filter that catches check box elements just before their back color is drawn
 * and sets their themed rendering to fully transparent.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using Infragistics.Win; using System.Windows.Forms;
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls {
public class NoThemedCheckBoxDrawFilter : IUIElementDrawFilter {
 public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams) {
  drawParams.AppearanceData.ThemedElementAlpha = Alpha.Transparent;
  return true; }
 public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams) {
  // Every other element gets DrawPhase.None, so DrawElement is only reached for check boxes.
  if (drawParams.Element is CheckBoxUIElement) return DrawPhase.BeforeDrawBackColor;
  return DrawPhase.None;}}}
