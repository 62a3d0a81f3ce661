using System;

namespace UFIDA.U8.ECE.UTU.Common.UIControls.Choose
{
    /// <summary>The text a ChooseControl's search box asks for.</summary>
    public class SearchKeywordEventArgs : EventArgs
    {
        public SearchKeywordEventArgs(string keyword)
        {
            Keyword = keyword;
        }

        public string Keyword { get; private set; }
    }
}
