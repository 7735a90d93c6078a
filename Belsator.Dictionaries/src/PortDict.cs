/*
 * Supplies German texts for serial-port handling: two fixed messages, plus methods that put the
 * port name into open, close, show and scan messages.
 */
namespace Belsator.Dictionaries
{
    public static class PortDict
    {
        /// <summary>
        /// Unlike the methods below, this text carries no port name.
        /// </summary>
        public static readonly string DisposePort = "Port Dispose:";
        public static readonly string NoPorts = "Keine ComPorts gefunden";

        public static string ActivatePort(string port) => $"Port {port} anzeigen";
        public static string ClosePort(string port) => $"Schließenn des seriellen Ports {port}";
        public static string OpenPort(string port) => $"Öffnen des seriellen Ports {port}";
        public static string StartScan(string port) => $"Port {port}: Starte Suche";
        public static string StopScan(string port) => $"Port {port}: Stoppe Suche";
    }
}
