/*
 * Draws status-bar label text with a trailing ellipsis when it does not fit, and leaves every
 * other tool strip item to the standard professional renderer.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Utilities
{
    public class ToolStripStatusLabelRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.Item is ToolStripStatusLabel)
            {
                TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont, e.TextRectangle, e.TextColor, Color.Transparent, e.TextFormat | TextFormatFlags.EndEllipsis);
            }
            else
                base.OnRenderItemText(e);
        }
    }
}
