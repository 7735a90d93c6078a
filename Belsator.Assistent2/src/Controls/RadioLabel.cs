/*
 * A fixed-size, centered label that shows an on or off state. IsActive switches it between a bold
 * font in the OK color and a regular font in the disabled color.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Belsator.Utilities;

namespace Belsator.Assistent2.Controls
{
    public partial class RadioLabel : Label
    {
        private bool isActive;

        public RadioLabel()
        {
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleCenter;
            TabStop = false;
            Cursor = Cursors.Default;
            // Applies the inactive styling at construction, so a new label starts regular and grey
            // until IsActive is set.
            UpdateAppearance();
        }

        [Browsable(true)]
        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive != value)
                {
                    isActive = value;
                    UpdateAppearance();
                }
            }
        }

        private void UpdateAppearance()
        {
            if (isActive)
            {
                ForeColor = BelsatorColors.OkColor;
                // Each call builds a new Font from the current one with only the style changed, so
                // the family and size set elsewhere are kept.
                Font = new Font(Font, FontStyle.Bold);
            }
            else
            {
                ForeColor = BelsatorColors.DisabledForeColor;
                Font = new Font(Font, FontStyle.Regular);
            }

            Invalidate();
        }

    }
}
