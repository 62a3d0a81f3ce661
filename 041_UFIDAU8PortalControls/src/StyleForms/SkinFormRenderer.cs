using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.Portal.Controls.StyleForms
{
    /// <summary>
    /// Draws a SkinForm's frame. The form calls the Draw* methods while it paints; a renderer
    /// overrides the OnRender* steps and sets the form up in InitSkinForm.
    /// </summary>
    public abstract class SkinFormRenderer
    {
        public abstract void InitSkinForm(SkinForm form);

        public abstract Region CreateRegion(SkinForm form);

        public void DrawSkinFormCaption(SkinFormCaptionRenderEventArgs e)
        {
            OnRenderSkinFormCaption(e);
        }

        public void DrawSkinFormBorder(SkinFormBorderRenderEventArgs e)
        {
            OnRenderSkinFormBorder(e);
        }

        public void DrawSkinFormBackground(SkinFormBackgroundRenderEventArgs e)
        {
            OnRenderSkinFormBackground(e);
        }

        public void DrawSkinFormControlBox(SkinFormControlBoxRenderEventArgs e)
        {
            OnRenderSkinFormControlBox(e);
        }

        protected abstract void OnRenderSkinFormCaption(SkinFormCaptionRenderEventArgs e);

        protected abstract void OnRenderSkinFormBorder(SkinFormBorderRenderEventArgs e);

        protected abstract void OnRenderSkinFormBackground(SkinFormBackgroundRenderEventArgs e);

        protected abstract void OnRenderSkinFormControlBox(SkinFormControlBoxRenderEventArgs e);
    }

    public class SkinFormBackgroundRenderEventArgs : PaintEventArgs
    {
        public SkinFormBackgroundRenderEventArgs(SkinForm skinForm, Graphics g, Rectangle clipRect)
            : base(g, clipRect)
        {
            SkinForm = skinForm;
        }

        public SkinForm SkinForm { get; private set; }
    }

    public class SkinFormBorderRenderEventArgs : SkinFormBackgroundRenderEventArgs
    {
        public SkinFormBorderRenderEventArgs(SkinForm skinForm, Graphics g, Rectangle clipRect)
            : base(skinForm, g, clipRect)
        {
        }
    }

    public class SkinFormCaptionRenderEventArgs : SkinFormBackgroundRenderEventArgs
    {
        public SkinFormCaptionRenderEventArgs(SkinForm skinForm, Graphics g, Rectangle clipRect, bool active)
            : base(skinForm, g, clipRect)
        {
            Active = active;
        }

        public bool Active { get; private set; }
    }

    public class SkinFormControlBoxRenderEventArgs : PaintEventArgs
    {
        public SkinFormControlBoxRenderEventArgs(SkinForm form, Graphics g, Rectangle clipRect, bool active, ControlBoxStyle controlBoxStyle, ControlBoxState controlBoxState)
            : base(g, clipRect)
        {
            Form = form;
            Active = active;
            ControlBoxStyle = controlBoxStyle;
            ControlBoxtate = controlBoxState;
        }

        public SkinForm Form { get; private set; }
        public bool Active { get; private set; }
        public ControlBoxStyle ControlBoxStyle { get; private set; }
        public ControlBoxState ControlBoxtate { get; private set; }
    }
}
