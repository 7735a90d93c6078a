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
        Selectable,

        // HardwareConfiguration sets Current/CurrentExtended, the forms test the other names
        [Description("None")] NONE = None, [Description("None")] Disabled = None,
        [Description("Statisch")] Current = Static,
        [Description("Wählbar")] CurrentExtended = Selectable, [Description("Wählbar")] ECD2 = Selectable, [Description("Wählbar")] Mixed = Selectable
    }
}
