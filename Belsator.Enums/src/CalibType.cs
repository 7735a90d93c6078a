/*
 * Omega, MAN and None have no description, so Description() returns "unknown" for them.
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    public enum CalibType
    {
        [Description("ATC")]
        ATC,
        [Description("RTC")]
        RTC,
        Omega,
        MAN,
        None,
    }
}
