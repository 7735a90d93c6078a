using System;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    public class RadioButtonToolStripMenuItem : ToolStripMenuItem
    {
        public RadioButtonToolStripMenuItem()
        {
            Initialize();
        }

        /// <summary>
        /// Raises the CheckedChanged event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);

            // Unchecking the other item below re-enters this method for that item; it stops here
            // because that item is no longer checked.
            if (!Checked || Parent == null)
                return;

            // when checked status has changed, uncheck all other menu items
            foreach (var item in Parent.Items)
            {
                if (!(item is RadioButtonToolStripMenuItem tsmi) || tsmi == this || !tsmi.Checked)
                    continue;

                tsmi.Checked = false;
                // Only one other item can be checked at a time, so the loop can stop at the first
                // one it finds.
                break;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Clicking the checked item does nothing, so CheckOnClick cannot clear the only
            // selection.
            if (Checked)
                return;

            base.OnClick(e);
        }

        private void Initialize()
        {
            CheckOnClick = true;
        }
    }
}
