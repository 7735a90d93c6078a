/*
 * Logging and export file kinds whose DescriptionAttribute stores the file extension, so
 * Description() on Xlsx returns ".xlsx". Profile is the sixth member, value 5, and its extension
 * is ".profile".
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    public enum LoggingFileType
    {
        [Description(".txt")]
        Text,

        [Description(".csv")]
        Csv,

        [Description(".xlsx")]
        Xlsx,

        [Description(".pdf")]
        Pdf,

        [Description(".png")]
        Png,

        /// <summary>
        /// The profile file type is a binary file that controls all specified
        /// devices after the call within a single measuring mode.
        /// </summary>
        [Description(".profile")]
        Profile,

        [Description(".lmf")]
        lmf,

        [Description(".profile")]
        ProfileFile = Profile
    }
}
