using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.DocDiscussion
{
    public partial class DocDiscussionOptionForm
    {
        /// <summary>
        /// The document as HTML in the chosen print template, from the server, becomes the
        /// discussion's content. A document given without head or body needs none; false (with a
        /// message) when no template is chosen or the server gives none.
        /// </summary>
        private bool GetDocHtmlContent()
        {
            if (string.IsNullOrEmpty(HeadDom) && string.IsNullOrEmpty(BodyDom))
            {
                return true;
            }
            U8VoucherTemplateInfoContract template = cmbTemplate.SelectedItem as U8VoucherTemplateInfoContract;
            if (template == null)
            {
                MessageBox.Show("请选择单据模板。", "提示");
                return false;
            }
            string html = UTUContext.Current.ClientEngine.U8Helper.GetVoucherRelativesAndHtml(new GetVoucherRelativesAndHtmlContract
            {
                CardNum = InputParam.DocType,
                VoucherId = InputParam.ID,
                TemplateId = template.VTID,
                UserToken = InputParam.U8LoginToken
            });
            if (string.IsNullOrEmpty(html))
            {
                MessageBox.Show("无法取得单据内容。", "提示");
                return false;
            }
            InputParam.Content = html;
            return true;
        }
    }
}
