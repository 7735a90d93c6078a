/*
 * Shows one algebraic chart line as a coloured legend label whose context menu lets the user view
 * the line's formula, switch the line off and on, or remove it. The label's text colour follows
 * the line's state: a palette colour while enabled and the shared disabled colour otherwise.
 * lineColor remembers the palette colour so it can be restored. Removing deletes nothing itself;
 * it disables the line, greys the label and raises LineRemove with the line attached, leaving the
 * subscriber to take it out of the chart and legend.
 */
using Belsator.Device.Utilities;
using Belsator.Utilities;
using Belsator.Views;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Belsator.Device.Controls
{
    public class AlgebraicLegendItem : Label
    {
        public AlgebraicLegendItem(AlgebraicChartLine line, int colorIndex)
        {
            AutoSize = true;
            this.line = line;
            Text = line.Name;
            // colorIndex must lie in 0..14, the palette's range, or the lookup throws
            // IndexOutOfRangeException.
            lineColor = ForeColor = colorsBrightPastel[colorIndex];

            ContextMenuStrip = new ContextMenuStrip();
            _ = ContextMenuStrip.Items.Add(new ToolStripMenuItem("Formula", null, ShowFormula, "formel"));
            _ = ContextMenuStrip.Items.Add(new ToolStripMenuItem("Disable", null, ToggleVisibility, "visibility"));
            _ = ContextMenuStrip.Items.Add(new ToolStripMenuItem("Remove", null, Remove, "remove"));
        }

        public event EventHandler LineRemove;
        public AlgebraicChartLine Line { get => line; }

        /// <summary>
        /// Fifteen fixed colours, picked by position in the constructor and in UpdateIndex.
        /// </summary>
        private static readonly Color[] colorsBrightPastel = new Color[]{
                                        Color.FromArgb(065, 140, 240),
                                        Color.FromArgb(252, 180, 065),
                                        Color.FromArgb(224, 064, 010),
                                        Color.FromArgb(005, 100, 146),
                                        Color.FromArgb(191, 191, 191),
                                        Color.FromArgb(026, 059, 105),
                                        Color.FromArgb(255, 227, 130),
                                        Color.FromArgb(018, 156, 221),
                                        Color.FromArgb(202, 107, 075),
                                        Color.FromArgb(000, 092, 219),
                                        Color.FromArgb(243, 210, 136),
                                        Color.FromArgb(080, 099, 129),
                                        Color.FromArgb(241, 185, 168),
                                        Color.FromArgb(224, 131, 010),
                                        Color.FromArgb(120, 147, 190) };

        private readonly AlgebraicChartLine line;

        private int colorIndex;

        private Color lineColor;

        /// <summary>
        /// Replaces both the shown colour and the remembered lineColor with palette entry newIndex,
        /// which must also lie in 0..14.
        /// </summary>
        public void UpdateIndex(int newIndex)
        {
            colorIndex = newIndex;
            lineColor = ForeColor = colorsBrightPastel[colorIndex];
        }

        protected override void Dispose(bool disposing)
        {
            Console.WriteLine($"AlgebraicLegendItem: Dispose");
            // The line is disposed whether or not disposing is true, while the context menu is
            // disposed only on the disposing path.
            line.Dispose();
            if (disposing)
                ContextMenuStrip?.Dispose();
            colorIndex--;
            base.Dispose(disposing);
        }

        protected virtual void OnLineRemove(EventArgs e)
        {
            LineRemove?.Invoke(this, e);
        }

        private void Remove(object sender, EventArgs e)
        {
            // The line is switched off before the event is raised, so a subscriber already sees it
            // disabled.
            line.Enabled = false;
            ForeColor = BelsatorColors.DisabledForeColor;
            OnLineRemove(new EventArgs<Series>(line));
        }

        private void ShowFormula(object sender, EventArgs e)
        {
            MessageCheckBox.ShowInfo(line.Formula, "Formula");
        }

        private void ToggleVisibility(object sender, EventArgs e)
        {
            // The clicked menu item is renamed to the next action, so it reads "Enable" while the
            // line is off and "Disable" while it is on.
            ToolStripItem sdr = sender as ToolStripItem;

            if (line.Enabled)
            {
                line.Enabled = false;
                sdr.Text = "Enable";
                ForeColor = BelsatorColors.DisabledForeColor;
            }
            else
            {
                line.Enabled = true;
                sdr.Text = "Disable";
                // Re-enabling restores the remembered palette colour instead of a fresh palette
                // lookup.
                ForeColor = lineColor;
            }
        }
    }
}
