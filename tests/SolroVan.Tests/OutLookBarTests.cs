using System.Collections.Generic;
using UFIDA.SolroVan.DemoOutLookBar;
using Xunit;

namespace SolroVan.Tests
{
    public class OutLookBarTests
    {
        [Fact]
        public void AddingARowRunsItsActionAndRowsCanBeSelectedAndScrolled()
        {
            List<string> clicked = new List<string>();
            OutLookBar bar = new OutLookBar { Size = new System.Drawing.Size(200, 60) };
            for (int i = 0; i < 5; i++)
            {
                OutLookWrapper row = new OutLookWrapper();
                string text = "row" + i;
                row.SetAction(() => clicked.Add(text));
                // The action is set before AddRow. The expected click order below shows that
                // adding a row runs its action.
                bar.AddRow(row);
                // Each lambda captures its own text, declared inside the loop.
                row.Text = text;
            }
            Assert.Equal(5, bar.RowCount);
            Assert.Equal(new[] { "row0", "row1", "row2", "row3", "row4" }, clicked);

            bar.SelectRow(1);
            // Rows sit as children of the bar's first control, in the order they were added.
            Assert.True(((VivantRow)bar.Controls[0].Controls[1]).Selected);
            Assert.False(((VivantRow)bar.Controls[0].Controls[2]).Selected);

            bar.RowtoTop(3);
            Assert.Equal(0, bar.Controls[0].Controls[3].Top);
            // Rows above the one scrolled to the top are hidden.
            Assert.False(bar.Controls[0].Controls[0].Visible);

            bar.RemoveRow(4);
            Assert.Equal(4, bar.RowCount);
        }
    }
}
