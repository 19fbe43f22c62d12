/*
 * Checks how HeaderControl turns list columns into ColumnControl children laid out in display
 * order. It checks how its check-box column toggles the header's Check and raises OnCheckChanged
 * with the header as sender, and that a rebuild without a check column detaches the old column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AlvaLix.Skin.Tests
{
    public class HeaderControlTests
    {
        static List<ColumnHeader> Columns(ListView list)
        {
            list.Columns.Add("Name", 80);
            list.Columns.Add("Size", 120);
            list.Columns.Add("Date", 60);
            // Shown as Size, Name, Date.
            list.Columns[0].DisplayIndex = 1;
            return list.Columns.Cast<ColumnHeader>().ToList();
        }

        static ColumnControl[] Built(HeaderControl header)
        {
            // The built columns are children of the header's first child control.
            return header.Controls[0].Controls.Cast<ColumnControl>().ToArray();
        }

        static void ClickBox(ColumnControl column)
        {
            // The click at x 8, mid-height, aims at the check box near the column's left edge,
            // after one paint.
            Ui.Paint(column).Dispose();
            Ui.Call(column, typeof(Control), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 8, column.Height / 2, 0));
        }

        [Fact]
        public void BuildLaysOutColumnsInDisplayOrder()
        {
            using (var list = new ListView { View = View.Details })
            using (var header = new HeaderControl())
            {
                header.Build(Columns(list), header.Font, true);
                ColumnControl[] built = Built(header);
                Assert.Equal(new[] { "Size", "Name", "Date" }, built.Select(c => c.Text));
                // Lefts add up the display-order widths: 0, then 120, then 120 + 80 = 200.
                Assert.Equal(new[] { 0, 120, 200 }, built.Select(c => c.Left));
                Assert.Equal(new[] { 120, 80, 60 }, built.Select(c => c.Width));
                // Only the last column is drawn without a right-hand line.
                Assert.Equal(new[] { true, true, false }, built.Select(c => c.IsShowRightLine));
                // With true, the check box goes on the second displayed column, here Name.
                Assert.Equal(new[] { false, true, false }, built.Select(c => c.ShowCheckBox));
            }
        }

        [Fact]
        public void ClickInTheBoxTogglesCheckAndRaisesTheHeadersEvent()
        {
            var senders = new List<object>();
            using (var list = new ListView { View = View.Details })
            using (var header = new HeaderControl())
            {
                header.OnCheckChanged += (s, e) => senders.Add(s);
                header.Build(Columns(list), header.Font, true);
                ColumnControl box = Built(header)[1];

                ClickBox(box);
                Assert.True(header.Check);
                Assert.Equal(new object[] { header }, senders);

                // Setting the state through ChangeCheckState must not raise OnCheckChanged.
                header.ChangeCheckState(false);
                Assert.False(header.Check);
                Assert.Single(senders);

                // Clicking a column that has no box changes nothing.
                ClickBox(Built(header)[0]);
                Assert.False(header.Check);
                Assert.Single(senders);
            }
        }

        [Fact]
        public void RebuildUnhooksTheOldCheckColumn()
        {
            int raised = 0;
            using (var list = new ListView { View = View.Details })
            using (var header = new HeaderControl())
            {
                header.OnCheckChanged += (s, e) => raised++;
                header.Build(Columns(list), header.Font, true);
                ColumnControl old = Built(header)[1];
                // Rebuilding with false must clear Check and leave no column with a box.
                header.Build(list.Columns.Cast<ColumnHeader>().ToList(), header.Font, false);
                Assert.False(header.Check);
                Assert.DoesNotContain(true, Built(header).Select(c => c.ShowCheckBox));
                // Toggling the discarded column must no longer reach the header's event.
                old.Check = true;
                Assert.Equal(0, raised);
            }
        }
    }
}
