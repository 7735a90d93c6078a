/*
 * Spectrum forms: raw, smooth or derived, numbered 0 to 2.
 */
namespace Belsator.Enums
{
    public enum SpecType
    {
        Raw,
        Smooth,
        Derived
    }
}
