namespace Belsator.Enums
{
    /// <summary>
    /// Spec-Typ.
    /// </summary>
    public enum SpecType
    {
        /// <summary>
        /// Ungefiltertes Signal.
        /// </summary>
        Raw,

        /// <summary>
        /// Geglättetes Signal.
        /// </summary>
        Smooth,

        /// <summary>
        /// Abgeleitete Spec.
        /// </summary>
        Derived,
    }
}
