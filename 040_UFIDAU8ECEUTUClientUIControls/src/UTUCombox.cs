/*
 * Gives an Infragistics combo editor a fixed StandardFill display style at construction, and
 * disposes the container created in InitializeComponent when the control is disposed with
 * disposing set.
 */
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using System.ComponentModel;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls
{
    public class UTUCombox : UltraComboEditor
    {
        public UTUCombox()
        {
            this.InitializeComponent();
            this.DisplayStyle = EmbeddableElementDisplayStyle.StandardFill;
        }

        #region Component Designer generated code
       private IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
