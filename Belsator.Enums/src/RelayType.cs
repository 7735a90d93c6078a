/*
 * Relay kinds numbered 0 to 4 from None, each with a description that equals its member name;
 * the second names carry the description of the kind they stand for.
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    public enum RelayType
    {
        [Description("None")]
        None = 0,
        [Description("Normal")]
        Normal,
        [Description("Extended")]
        Extended,
        [Description("Extern")]
        Extern,
        [Description("Logic")]
        Logic,

        // HardwareConfiguration decodes the relay bits 1 to 4 under the second names, the forms test the others
        [Description("None")] NONE = None,
        [Description("Normal")] High = Normal, [Description("Normal")] Low = Normal, [Description("Normal")] HighAndLow = Normal,
        [Description("Normal")] Standard = Normal, [Description("Normal")] RelayHL = Normal, [Description("Normal")] Relay = Normal,
        [Description("Extended")] WindowComparator = Extended, [Description("Extended")] MA_RELAY = Extended,
        [Description("Extern")] StepRelay = Extern,
        [Description("Logic")] Safety = Logic, [Description("Logic")] LogicRelay = Logic,
        Cooling,
        Unidirect,
        RelaySingle
    }
}
