/*
 * Relay kinds numbered 0 to 4 from None, each with a description that equals its member name.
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
        Logic
    }
}
