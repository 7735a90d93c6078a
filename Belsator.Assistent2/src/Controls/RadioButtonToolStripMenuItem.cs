/*
 * Makes menu items behave like radio buttons: checking one unchecks a checked sibling, and a
 * checked item cannot be unchecked by clicking it.
 */
using System;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    public class RadioButtonToolStripMenuItem : ToolStripMenuItem
    {
        public RadioButtonToolStripMenuItem() : base()
        {
            Initialize();
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);

            // The loop stops after the first checked sibling, since this rule leaves at most one
            // other checked.
            if (Checked == false || Parent == null) return;

            foreach (var it in Parent.Items)
            {
                if (it is RadioButtonToolStripMenuItem item && item != this && item.Checked == true)
                {
                    item.Checked = false;
                    break;
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Ignoring the click keeps CheckOnClick from unchecking the selected item.
            if (Checked == true) return;
            base.OnClick(e);
        }


        private void Initialize()
        {
            CheckOnClick = true;
        }
    }
}
