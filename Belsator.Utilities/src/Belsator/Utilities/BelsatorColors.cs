/*
 * The colours of the program: backgrounds that show whether a value was read or written (Ok,
 * Error), text colours, and the series colours of the charts (the charting palette
 * "BrightPastel", so legend entries match their lines).
 */
using System.Drawing;

namespace Belsator.Utilities
{
    public static class BelsatorColors
    {
        public static readonly Color BackColor = SystemColors.Control;
        public static readonly Color TextBackColor = SystemColors.Window;
        public static readonly Color OkColor = Color.PaleGreen;
        public static readonly Color ErrorColor = Color.LightCoral;
        public static readonly Color DisabledErrorColor = Color.MistyRose;
        public static readonly Color HighLighted = Color.LightSkyBlue;
        public static readonly Color FontForeColor = SystemColors.ControlText;
        public static readonly Color DisabledForeColor = SystemColors.GrayText;
        public static readonly Color CompanyColor = Color.FromArgb(0, 84, 159);

        public static readonly Color[] ColorsBrightPastel =
        {
            Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10),
            Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105),
            Color.FromArgb(255, 227, 130), Color.FromArgb(18, 156, 221), Color.FromArgb(202, 107, 75),
            Color.FromArgb(0, 92, 219), Color.FromArgb(243, 210, 136), Color.FromArgb(80, 99, 129),
            Color.FromArgb(241, 185, 168), Color.FromArgb(224, 131, 10), Color.FromArgb(120, 147, 190)
        };
    }
}
