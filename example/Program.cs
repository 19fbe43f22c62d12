/*
 * Builds a sample skinned window that holds a column header copied from a details-view list and a
 * split button with a two-item drop-down menu, then runs it as the application's main form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AlvaLix.Skin;

namespace Example
{
    /// <summary>
    /// A skinned window with a list header and a drop-down button.
    /// </summary>
    class ExampleForm : NormalFormBase
    {
        public ExampleForm()
        {
            this.Text = "AlvaLix.Skin example";

            ListView list = new ListView { View = View.Details };
            list.Columns.Add("Name", 100);
            list.Columns.Add("Size", 80);
            list.Columns.Add("Date", 90);
            // The header is 274 px wide, just over the three columns' 100 + 80 + 90 = 270 px.
            HeaderControl header = new HeaderControl { Location = new Point(14, 60), Width = 274 };
            // The third argument true asks Build for a check-box column, as the header tests show.
            header.Build(list.Columns.Cast<ColumnHeader>().ToList(), this.Font, true);

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Open");
            menu.Items.Add("Save");
            // The split button opens this ContextMenuStrip from its arrow strip instead of on
            // right-click.
            SplitButtonEx split = new SplitButtonEx { Text = "Actions", Location = new Point(14, 110), Size = new Size(110, 30), ContextMenuStrip = menu };

            this.Controls.Add(header);
            this.Controls.Add(split);
        }
    }

    static class Program
    {
        /// <summary>
        /// Windows Forms expects its UI thread to be in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
