using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.Plugins.Interface;

namespace ServiceDesktop.Plugins.ICC
{
    /// <summary>
    /// The online service's page (iCCURL of iSDLocalURL.xml) in a tab. The page tells through
    /// InvokeCom whether the service takes the question.
    /// </summary>
    public class ICCView : PluginView
    {
        private readonly WebBrowserEx _browser = new WebBrowserEx { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
        private readonly ICCInvokeCom _invokeCom = new ICCInvokeCom();

        public ICCView()
        {
            Controls.Add(_browser);
            _browser.ObjectForScripting = _invokeCom;
        }

        public ICCInvokeCom InvokeCom
        {
            get { return _invokeCom; }
        }

        public void LoadPage()
        {
            _browser.Navigate(UrlConfig.iCCURL);
        }
    }

    /// <summary>
    /// The page's window.external: CanHandle(true|false) raises HandleQuestion.
    /// </summary>
    [ComVisible(true)]
    public class ICCInvokeCom
    {
        public event EventHandler<HandleQuestionEventArgs> HandleQuestion;

        public void CanHandle(bool canHandle)
        {
            if (HandleQuestion != null)
                HandleQuestion(this, new HandleQuestionEventArgs { CanHandle = canHandle });
        }
    }
}
