/*
 * Decimal depth from Int to Thousandth, numbered 0 to 3; Float1 is 4 places.
 */
namespace Belsator.Enums
{
    public enum NumericDepth
    {
        Int,
        Tenth,
        Hundredth,
        Thousandth,

        Float1,

        NONE = Int, Integer = Int, ONE = Tenth
    }
}
