/*
 * Holds an ordered list of label descriptions that can be appended from another list and turned
 * into one fixed-size panel showing the labels left to right.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Interface;

namespace ServiceDesktop.Controls
{
    public class LabelInfoCollection : Collection<LabelInfo>
    {
        public LabelInfoCollection() { }

        public LabelInfoCollection(string text)
        {
            this.Add(new LabelInfo(text));
        }

        public void Merge(LabelInfoCollection second)
        {
            // A null argument leaves this collection unchanged.
            if (second == null) return;

            foreach (var l in second)
            {
                this.Add(l);
            }
        }

        public Control CreateControl()
        {
            Panel p = new Panel() { Width = 900, Height = 30 };
            List<Label> res = new List<Label>();
            int left = 0;
            foreach (var l in this.Items)
            {
                var ll = l.CreateControl(left);
                ll.Dock = DockStyle.Left;
                res.Add(ll);
                // Each label is created at the right edge of the previous one.
                left = ll.Right;
            }
            // Left-docked controls added later sit further left, so adding in reverse shows the
            // labels in collection order.
            foreach (var l in res.Reverse<Label>())
            {
                p.Controls.Add(l);
            }

            return p;
        }
    }
}
