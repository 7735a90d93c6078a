/*
 * Builds German status and error texts for one serial port, naming the port as given, such as
 * "COM3". AlreadyOpenPort and ClosedPort report states, and the others report failed operations
 * and retries.
 */
namespace Belsator.Dictionaries
{
    public static class PortErrorDict
    {
        public static string AlreadyOpenPort(string port)
        {
            return $"Port {port} bereits geöffnet";
        }

        public static string ClosedPort(string port)
        {
            return $"Port {port} geschlossen";
        }

        public static string ClosePort(string port)
        {
            return $"Fehler beim Schließen des seriellen Ports {port}";
        }

        /// <summary>
        /// The retry counter is printed as passed, with no total: ("COM3", 2) gives "Port COM3:
        /// Retry 2".
        /// </summary>
        public static string CommunicationRetry(string port, int retry)
        {
            return $"Port {port}: Retry {retry}";
        }

        public static string DisposePort(string port)
        {
            return $"Fehler beim Dispose des seriellen Ports {port}";
        }

        public static string OpenPort(string port)
        {
            return $"Fehler beim Öffnen des seriellen Ports {port}";
        }
    }
}
