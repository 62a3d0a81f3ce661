// Stand-in for the mshtml interop assembly (Internet Explorer's HTML document object model) that
// the chat editor and history pages (040 UTUWebBrowser, UTUWebBrowserBase, UTUHistroryBrowser,
// ShowMessageWebBrowser) reach through WebBrowser.Document.DomDocument. Only the members they call,
// declared as IDispatch interfaces of IE's documented interface IDs, so that on Windows the calls
// go to IE's document by name; where there is no IE document (Mono) the cast gives null.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }

        string designMode { get; set; }

        IHTMLSelectionObject selection { get; }

        bool queryCommandState(string cmdID);

        object queryCommandValue(string cmdID);
    }

    [ComImport, Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElement
    {
        string innerHTML { get; set; }
    }

    [ComImport, Guid("3050F25A-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLSelectionObject
    {
        string type { get; }

        object createRange();
    }

    [ComImport, Guid("3050F220-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLTxtRange
    {
        void pasteHTML(string html);

        void select();

        void collapse(bool start);
    }
}
