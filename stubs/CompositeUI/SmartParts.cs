// Stand-in for the Composite UI Application Block (namespaces Microsoft.Practices.CompositeUI.SmartParts
// and .Utility): workspaces and the composer that keeps a workspace's list of shown smart parts,
// asks before closing one, and reports which one is active. Written from the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>A control that build-up adds to its WorkItem (and builds up) when its parent control is added.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SmartPartAttribute : Attribute
    {
    }

    public interface ISmartPartInfo
    {
        string Title { get; set; }
        string Description { get; set; }
    }

    public class SmartPartInfo : ISmartPartInfo
    {
        public SmartPartInfo()
        {
        }

        public SmartPartInfo(string title, string description)
        {
            Title = title;
            Description = description;
        }

        public string Title { get; set; }
        public string Description { get; set; }

        /// <summary>Returns the source itself when it is already a T, else a new T with its title and description.</summary>
        public static T ConvertTo<T>(ISmartPartInfo source) where T : ISmartPartInfo, new()
        {
            if (source is T)
                return (T)source;
            T info = new T();
            if (source != null)
            {
                info.Title = source.Title;
                info.Description = source.Description;
            }
            return info;
        }
    }

    public class WorkspaceEventArgs : EventArgs
    {
        public WorkspaceEventArgs(object smartPart)
        {
            SmartPart = smartPart;
        }

        public object SmartPart { get; private set; }
    }

    public class WorkspaceCancelEventArgs : CancelEventArgs
    {
        public WorkspaceCancelEventArgs(object smartPart)
        {
            SmartPart = smartPart;
        }

        public object SmartPart { get; private set; }
    }

    public interface IWorkspace
    {
        event EventHandler<WorkspaceEventArgs> SmartPartActivated;
        event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;
        ReadOnlyCollection<object> SmartParts { get; }
        object ActiveSmartPart { get; }
        void Activate(object smartPart);
        void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo);
        void Close(object smartPart);
        void Hide(object smartPart);
        void Show(object smartPart);
        void Show(object smartPart, ISmartPartInfo smartPartInfo);
    }

    /// <summary>A workspace that does the showing itself and leaves the bookkeeping to a WorkspaceComposer.</summary>
    public interface IComposableWorkspace<TSmartPart, TSmartPartInfo> : IWorkspace
        where TSmartPartInfo : ISmartPartInfo, new()
    {
        void OnActivate(TSmartPart smartPart);
        void OnApplySmartPartInfo(TSmartPart smartPart, TSmartPartInfo smartPartInfo);
        void OnShow(TSmartPart smartPart, TSmartPartInfo smartPartInfo);
        void OnHide(TSmartPart smartPart);
        void OnClose(TSmartPart smartPart);
        void RaiseSmartPartActivated(WorkspaceEventArgs e);
        void RaiseSmartPartClosing(WorkspaceCancelEventArgs e);
        TSmartPartInfo ConvertFrom(ISmartPartInfo source);
    }

    public class WorkspaceComposer<TSmartPart, TSmartPartInfo> where TSmartPartInfo : ISmartPartInfo, new()
    {
        private readonly IComposableWorkspace<TSmartPart, TSmartPartInfo> _workspace;
        private readonly List<object> _smartParts = new List<object>();
        private object _activeSmartPart;

        public WorkspaceComposer(IComposableWorkspace<TSmartPart, TSmartPartInfo> workspace)
        {
            _workspace = workspace;
        }

        public ReadOnlyCollection<object> SmartParts
        {
            get { return _smartParts.AsReadOnly(); }
        }

        public object ActiveSmartPart
        {
            get { return _activeSmartPart; }
        }

        public void Show(object smartPart)
        {
            if (_smartParts.Contains(smartPart))
                Activate(smartPart);
            else
                Show(smartPart, null);
        }

        /// <summary>A new smart part is listed, then shown by the workspace; a shown one gets the info and is activated.</summary>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            TSmartPart part = (TSmartPart)smartPart;
            TSmartPartInfo info = _workspace.ConvertFrom(smartPartInfo);
            if (_smartParts.Contains(smartPart))
            {
                _workspace.OnApplySmartPartInfo(part, info);
                Activate(smartPart);
                return;
            }
            _smartParts.Add(smartPart);
            _workspace.OnShow(part, info);
        }

        public void Activate(object smartPart)
        {
            if (!_smartParts.Contains(smartPart))
                throw new ArgumentException("The smart part is not shown in this workspace.");
            _workspace.OnActivate((TSmartPart)smartPart);
            SetActiveSmartPart(smartPart);
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            _workspace.OnApplySmartPartInfo((TSmartPart)smartPart, _workspace.ConvertFrom(smartPartInfo));
        }

        public void Hide(object smartPart)
        {
            _workspace.OnHide((TSmartPart)smartPart);
            if (_activeSmartPart == smartPart)
                _activeSmartPart = null;
        }

        /// <summary>Closing listeners may cancel; otherwise the smart part leaves the list and the workspace closes it.</summary>
        public void Close(object smartPart)
        {
            if (!_smartParts.Contains(smartPart))
                return;
            WorkspaceCancelEventArgs args = new WorkspaceCancelEventArgs(smartPart);
            _workspace.RaiseSmartPartClosing(args);
            if (args.Cancel)
                return;
            _smartParts.Remove(smartPart);
            if (_activeSmartPart == smartPart)
                _activeSmartPart = null;
            _workspace.OnClose((TSmartPart)smartPart);
        }

        public void SetActiveSmartPart(object smartPart)
        {
            if (_activeSmartPart == smartPart)
                return;
            _activeSmartPart = smartPart;
            if (smartPart != null)
                _workspace.RaiseSmartPartActivated(new WorkspaceEventArgs(smartPart));
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Utility
{
    public class DataEventArgs<TData> : EventArgs
    {
        public DataEventArgs(TData data)
        {
            Data = data;
        }

        public TData Data { get; private set; }
    }
}
