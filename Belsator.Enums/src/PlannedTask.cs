/*
 * The task chosen for a run. Description() returns each member's German description, for example
 * "Keine" for None and "Kalibration & Zertifizierung" for CalibCert.
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    public enum PlannedTask
    {
        [Description("Keine")]
        None,
        [Description("Kalibration")]
        Calib,
        [Description("Zertifizierung")]
        Cert,
        [Description("Kalibration & Zertifizierung")]
        CalibCert,
        [Description("Kalibrationstest")]
        CalibTest,
        [Description("Manuelle Kalibration")]
        Malib,

        [Description("Kalibration")]
        Kalibrierung = Calib,
        [Description("Zertifizierung")]
        Zertifizierung = Cert
    }
}
