/*
 * Progress bar of the status strips. The forms use only what ToolStripProgressBar has; the class
 * gives the item the type they declare.
 */
using System.Windows.Forms;

namespace Belsator.Controls
{
    public class ExtToolStripProgressBar : ToolStripProgressBar
    {
    }
}
