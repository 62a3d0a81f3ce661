namespace UFIDA.U8.ECE.UTU.Common.UIControls.Tree.Strategy
{
    /// <summary>The results' tree of a ChooseControl.</summary>
    public abstract class RightTreeStrategy : UTUTreeStrategy
    {
        /// <summary>Whether the results given at the start may be taken out again.</summary>
        public bool EnableEditOldResult { get; set; }
    }
}
