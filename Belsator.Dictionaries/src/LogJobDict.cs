/*
 * Formats German log-job status lines that always begin with LogJob= and the job name; Stop also
 * appends the given stop condition in parentheses.
 */
using Belsator.Enums;

namespace Belsator.Dictionaries
{
    public static class LogJobDict
    {
        public static string CreateFile(string logJobName) => $"LogJob={logJobName}: Datei erstellt";
        public static string Pause(string logJobName) => $"LogJob={logJobName}: LogJob angehalten";
        public static string Start(string logJobName) => $"LogJob={logJobName}: LogJob gestartet";
        public static string Stop(string logJobName, string condition) => $"LogJob={logJobName}: LogJob gestopt ({condition})";
    }
}
