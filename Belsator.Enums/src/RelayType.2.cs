namespace Belsator.Enums
{
    using System.ComponentModel;

    /// <summary>
    /// Typ des Relays.
    /// </summary>
    public enum RelayType
    {
        /// <summary>
        /// Keine Relays.
        /// </summary>
        [Description("None")]
        None = 0,

        /// <summary>
        /// Normale Verwendung.
        /// </summary>
        [Description("Normal")]
        Normal = 1,

        /// <summary>
        /// Erweiterter Typ.
        /// </summary>
        [Description("Extended")]
        Extended = 2,

        /// <summary>
        /// Relays außerhalb vom Device.
        /// </summary>
        [Description("Extern")]
        Extern = 3,
    }
}
