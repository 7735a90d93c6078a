/*
 * Calendar units from seconds to years, numbered 0 to 5 in declaration order.
 */
namespace Belsator.Enums
{
    public enum DateUnit
    {
        Seconds,
        Minutes,
        Hours,
        Days,
        Months,
        Years,

        Sekunden = Seconds, Minuten = Minutes, Stunden = Hours, Tage = Days, Monate = Months, Jahre = Years
    }
}
