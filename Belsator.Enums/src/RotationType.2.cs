namespace Belsator.Enums
{
    /// <summary>
    /// Drehrichtung.
    /// </summary>
    public enum RotationType
    {
        /// <summary>
        /// Im Uhrzeigersinn.
        /// </summary>
        Clockwise = 1,

        /// <summary>
        /// Gegen den Uhrzeigersinn.
        /// </summary>
        CounterClockwise = -1,
    }
}
