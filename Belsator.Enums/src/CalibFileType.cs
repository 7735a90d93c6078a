/*
 * Calibration file kinds whose DescriptionAttribute holds the file extension, so Description() on
 * EdgeFile returns ".edg".
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    /// <summary>
    /// Maps all FileTyps of BelsaTor device calibration data
    /// </summary>
    public enum CalibFileType
    {
        [Description(".cal")]
        CalFile,
        [Description(".times")]
        TimesFile,
        [Description(".cert")]
        CertFile,
        [Description(".edg")]
        EdgeFile,
        [Description(".spt")]
        SpecFile,
        [Description(".temp")]
        TempFile
    }
}
