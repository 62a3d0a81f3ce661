namespace UFIDA.U8.Portal.ISD
{
    internal class SearchAction : ActionModel
    {
        public override string AppID
        {
            get { return "ServiceDesktop.Infrastructure.Interface.Services.ISearchService"; }
        }

        public override string Title
        {
            get { return "搜索"; }
        }

        public override System.Drawing.Image Icon
        {
            get { return Properties.Resources.icon_iSD_search; }
        }
    }
}
