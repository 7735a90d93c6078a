using System;

namespace Belsator.Device.Models.Ascii
{
    /// <summary>
    /// Wert-Format für ASCII-Kommunikation.
    /// Bestimmt, wie 16-Bit-Werte im ASCII-Protokoll kodiert werden:
    /// - Decimal: Dezimal (z.B. "1234") - kompatibel mit Treiber-Version 1
    /// - Hex: Hexadezimal (4 chars, z.B. "0CED") - für DTM und Belsator Profi V2
    /// - Base64: Base64 (3 chars, z.B. "Dgg") - Alternative kompakte Kodierung
    /// - Auto: Automatische Erkennung basierend auf Content-Länge (nur für RX/validate)
    /// </summary>
    public enum ValueFormat
    {
        /// <summary>
        /// Dezimal-Format: 4 Datenzeichen, z.B. "1234"
        /// Verwendung: Treiber-Version 1 (Legacy)
        /// </summary>
        Decimal = 0,
        
        /// <summary>
        /// Hexadezimal-Format: 4 Datenzeichen, z.B. "0CED"
        /// Verwendung: DTM und Belsator Profi V2
        /// </summary>
        Hex = 1,
        
        /// <summary>
        /// Base64-Format: 3 Datenzeichen, z.B. "Dgg"
        /// Alternative, platzsparende Kodierung
        /// </summary>
        Base64 = 2,
        
        /// <summary>
        /// Automatische Erkennung: 3 chars = Base64, >3 chars = Hex
        /// Nur für Empfang (validate Parser), nicht für Senden
        /// </summary>
        Auto = 3
    }
}
