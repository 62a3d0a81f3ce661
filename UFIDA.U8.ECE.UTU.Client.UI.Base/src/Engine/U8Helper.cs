using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.U8Helper;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base.Engine
{
    /// <summary>What the server knows of U8: the CRM server and the documents' print templates.</summary>
    public class U8Helper
    {
        private readonly UTUClient _engine;

        public U8Helper(UTUClient engine)
        {
            _engine = engine;
        }

        /// <summary>The CRM server's address; empty when none is set up.</summary>
        public string GetCRMServerAddress()
        {
            UTUContractTuple<string> result = _engine.Query<UTUContractTuple<string>>((int)U8HelperMessageTypeEnum.GetCrmServer, null);
            return result == null || result.Item1 == null ? string.Empty : result.Item1;
        }

        /// <summary>The document as HTML in a print template; null when the server cannot give it.</summary>
        public string GetVoucherRelativesAndHtml(GetVoucherRelativesAndHtmlContract voucher)
        {
            UTUContractTuple<string> result = _engine.Query<UTUContractTuple<string>>((int)U8HelperMessageTypeEnum.GetVoucherRelativesAndHtml, voucher);
            return result == null ? null : result.Item1;
        }

        public GetVoucherTemplateContract GetVocherTemplates(U8CardNumContract cardNum)
        {
            return _engine.Query<GetVoucherTemplateContract>((int)U8HelperMessageTypeEnum.GetVoucherTemplate, cardNum);
        }
    }
}
