// Stand-in for the U8 portal's flow-layout viewer (namespace UFIDA.U8.Portal.Viewers.FlowLayout) that
// 043's home scenarios use, over XPExplorerBar: the flow-layout view holds child views, its control
// shows columns of task panes, and the manager puts each child view's expando into a column, shows
// and hides them, and keeps the arrangement as a config string
// (<FlowLayout><Column><Expando UniqueName=".." Display="1|0"/>..</Column>..</FlowLayout>).
// Written from the callers in 043; called members only.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using XPExplorerBar;

namespace UFIDA.U8.Portal.Viewers.FlowLayout
{
    public class TaskPaneEx : TaskPane
    {
    }

    /// <summary>A child view's panel: Display tells whether it is shown.</summary>
    public class ExpandoEx : Expando
    {
        public ExpandoEx(FlowLayoutManager manager, Control viewPane, string text)
        {
            Manager = manager;
            Text = text;
            viewPane.Dock = DockStyle.Fill;
            Controls.Add(viewPane);
            viewPane.BringToFront();
        }

        public FlowLayoutManager Manager { get; private set; }
        public bool Display { get; set; }
        public string UniqueName { get; set; }
    }

    /// <summary>The flow-layout view's control: its columns side by side.</summary>
    public class FlowLayoutCtrl : UserControl
    {
        public FlowLayoutCtrl(int columns)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = columns, RowCount = 1 };
            TaskPanes = new List<TaskPaneEx>();
            for (int i = 0; i < columns; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
                var pane = new TaskPaneEx { Dock = DockStyle.Fill };
                TaskPanes.Add(pane);
                table.Controls.Add(pane, i, 0);
            }
            Controls.Add(table);
        }

        public List<TaskPaneEx> TaskPanes { get; private set; }
    }

    /// <summary>The home scenario's one view; its child views are the expandos.</summary>
    public class FlowLayoutView : ViewPart
    {
        public const int Columns = 2;

        public FlowLayoutView()
        {
            Views = new ArrayList();
        }

        public IList Views { get; set; }

        public override Control CreatePartControl()
        {
            return new FlowLayoutCtrl(Columns);
        }
    }

    public class FlowLayoutManager
    {
        public delegate void ExpandoShowDelegate(ExpandoEx expandoEx);
        public delegate void ExpandoHideDelegate(ExpandoEx expandoEx);

        public event ExpandoShowDelegate ExpandoShown;
        public event ExpandoHideDelegate ExpandoHidden;

        private readonly FlowLayoutCtrl _control;
        private readonly List<ExpandoEx> _expandos = new List<ExpandoEx>();
        private string _config = string.Empty;

        public FlowLayoutManager()
        {
        }

        public FlowLayoutManager(FlowLayoutCtrl control)
        {
            _control = control;
        }

        public IEnumerable<TaskPaneEx> TaskPaneExs
        {
            get { return _control != null ? _control.TaskPanes : Enumerable.Empty<TaskPaneEx>(); }
        }

        /// <summary>A first layout: the flow view's child views dealt to the columns in turn.</summary>
        public string CreateLayout(FlowLayoutScenarioEntity entity)
        {
            var columns = Enumerable.Range(0, FlowLayoutView.Columns).Select(i => new XElement("Column")).ToList();
            int n = 0;
            foreach (FlowLayoutView view in entity.Views.OfType<FlowLayoutView>())
                foreach (ViewPart child in view.Views)
                    columns[n++ % columns.Count].Add(new XElement("Expando", new XAttribute("UniqueName", child.InstanceID), new XAttribute("Display", child.Visible == 1 ? 1 : 0)));
            return new XElement("FlowLayout", columns).ToString(SaveOptions.DisableFormatting);
        }

        public string GetConfig()
        {
            var columns = TaskPaneExs.Select(pane => new XElement("Column", pane.Expandos.Cast<ExpandoEx>()
                .Select(e => new XElement("Expando", new XAttribute("UniqueName", e.UniqueName), new XAttribute("Display", e.Display ? 1 : 0)))));
            return new XElement("FlowLayout", columns).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Moves the registered expandos to the columns and order of the config, shown or hidden as it says.</summary>
        public void LoadConfig(string config)
        {
            _config = config ?? string.Empty;
            if (_config.Length == 0 || _control == null)
                return;
            int column = 0;
            foreach (XElement c in XElement.Parse(_config).Elements("Column"))
            {
                TaskPaneEx pane = _control.TaskPanes[System.Math.Min(column++, _control.TaskPanes.Count - 1)];
                foreach (XElement e in c.Elements("Expando"))
                {
                    ExpandoEx expando = _expandos.FirstOrDefault(x => x.UniqueName == (string)e.Attribute("UniqueName"));
                    if (expando == null)
                        continue;
                    Remove(expando);
                    expando.Display = (int)e.Attribute("Display") == 1;
                    if (expando.Display)
                        pane.Expandos.Add(expando);
                }
            }
        }

        /// <summary>Lays the expandos out again as the last loaded config has them.</summary>
        public void RenderFlowLayout()
        {
            LoadConfig(_config);
        }

        public void RegisterExpandoEx(ExpandoEx expando)
        {
            if (!_expandos.Contains(expando))
                _expandos.Add(expando);
            if (expando.Display)
                Place(expando);
        }

        public bool ContainsExpandoEx(ExpandoEx expando)
        {
            return _expandos.Contains(expando);
        }

        /// <summary>The expando whose view id (Name) or unique name has this hash code.</summary>
        public ExpandoEx GetExpandoEx(int hashCode)
        {
            return _expandos.FirstOrDefault(e => e.Name.GetHashCode() == hashCode || e.UniqueName.GetHashCode() == hashCode);
        }

        public void ShowExpando(ExpandoEx expando)
        {
            expando.Display = true;
            Place(expando);
            if (ExpandoShown != null)
                ExpandoShown(expando);
        }

        public void HideExpando(ExpandoEx expando)
        {
            expando.Display = false;
            Remove(expando);
            if (ExpandoHidden != null)
                ExpandoHidden(expando);
        }

        public bool IsExpandoExVisible(string uniqueName)
        {
            return _expandos.Any(e => e.UniqueName == uniqueName && e.Display);
        }

        private void Place(ExpandoEx expando)
        {
            if (_control == null || TaskPaneExs.Any(p => p.Expandos.Contains(expando)))
                return;
            _control.TaskPanes.OrderBy(p => p.Expandos.Count).First().Expandos.Add(expando);
        }

        private void Remove(ExpandoEx expando)
        {
            foreach (TaskPaneEx pane in TaskPaneExs)
                pane.Expandos.Remove(expando);
        }
    }
}
