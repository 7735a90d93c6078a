/*
 * Analog modes whose DescriptionAttribute texts are what Description() returns.
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    public enum AnalogType
    {
        [Description("None")]
        None,

        [Description("Statisch")]
        Static,

        [Description("Wählbar")]
        Selectable
    }
}
