/*
 * Event arguments with a CanHandle flag that handlers can set to report back.
 */
using System;

namespace ServiceDesktop.Plugins.Interface
{
    public class HandleQuestionEventArgs : EventArgs
    {
        public bool CanHandle { get; set; }
    }
}
