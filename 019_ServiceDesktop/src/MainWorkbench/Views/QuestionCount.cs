/*
 * Holds a total count and a count of new items as one value, and gives the total as display text
 * through SPQUtils.ToDisplayCount.
 */
using System;

namespace ServiceDesktop.MainWorkbench.Views
{
    public struct QuestionCount
    {
        public Int32 Count { get; set; }
        public Int32 NewCount { get; set; }
        public String DisplayCount
        {
            get
            {
                return SPQUtils.ToDisplayCount(Count);
            }
        }
        /// <summary>
        /// Chains to this() so the struct's backing fields are assigned before its auto-properties
        /// are set, which older C# requires.
        /// </summary>
        public QuestionCount(Int32 count, Int32 newCount)
            : this()
        {
            Count = count;
            NewCount = newCount;
        }
        public QuestionCount(Int32 count) : this(count, 0) { }
    }
}
