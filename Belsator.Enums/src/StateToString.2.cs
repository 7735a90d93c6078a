/*
 * Turns state and response enum values into status text, German for all but RspState. Each method
 * switches over the members of one enum. For the task and work states, Nothing and Idle give an
 * empty string. So does every default branch, which catches any value without a named member, such
 * as an int cast to the enum. Two overloads also take a count and produce text only for the
 * SaveStep state.
 */
namespace Belsator.Enums
{
    public static class StateToString
    {
        /// <summary>
        /// Covers all six CalibTaskState members; Nothing and an out-of-range value both return
        /// empty, so the text alone cannot tell them apart.
        /// </summary>
        public static string ExtendedToString(this CalibTaskState value) 
        {
            switch (value)
            {
                case CalibTaskState.Nothing:
                    return string.Empty;
                case CalibTaskState.Run:
                    return "Kalibrierung wird ausgeführt";
                case CalibTaskState.Paused:
                    return "Kalibrierung angehalten";
                case CalibTaskState.Canceled:
                    return "Kalibrierung abgebrochen";
                case CalibTaskState.Finished:
                    return "Kalibrierung erfolgreich abgeschlossen";
                case CalibTaskState.Error:
                    return "Fehler bei Kalibrierung";
                default:
                    // Reached only for values outside the six named members.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same six cases and empty results as the CalibTaskState overload, with texts about
        /// certification.
        /// </summary>
        public static string ExtendedToString(this CertTaskState value)
        {
            switch (value)
            {
                case CertTaskState.Nothing:
                    return string.Empty;
                case CertTaskState.Run:
                    return "Zertifzierung wird ausgeführt";
                case CertTaskState.Paused:
                    return "Zertifzierung angehalten";
                case CertTaskState.Canceled:
                    return "Zertifzierung abgebrochen";
                case CertTaskState.Finished:
                    return "Zertifzierung erfolgreich abgeschlossen";
                case CertTaskState.Error:
                    return "Fehler bei Zertifzierung";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same six cases again; the ValidTaskState texts speak of a calibrator test
        /// ("Kalibratortest").
        /// </summary>
        public static string ExtendedToString(this ValidTaskState value)
        {
            switch (value)
            {
                case ValidTaskState.Nothing:
                    return string.Empty;
                case ValidTaskState.Run:
                    return "Kalibratortest wird ausgeführt";
                case ValidTaskState.Paused:
                    return "Kalibratortest angehalten";
                case ValidTaskState.Canceled:
                    return "Kalibratortest abgebrochen";
                case ValidTaskState.Finished:
                    return "Kalibratortest erfolgreich abgeschlossen";
                case ValidTaskState.Error:
                    return "Fehler bei Kalibratortest";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Reuses the calibration wording of CalibTaskState, with Wait shown as waiting for
        /// temperature in place of Paused.
        /// </summary>
        public static string ExtendedToString(this MalibTaskState value)
        {
            switch (value)
            {
                case MalibTaskState.Nothing:
                    return string.Empty;
                case MalibTaskState.Run:
                    return "Kalibrierung wird ausgeführt";
                case MalibTaskState.Wait:
                    return "Kalibrierung wartet auf Temp";
                case MalibTaskState.Canceled:
                    return "Kalibrierung abgebrochen";
                case MalibTaskState.Finished:
                    return "Kalibrierung erfolgreich abgeschlossen";
                case MalibTaskState.Error:
                    return "Fehler bei Kalibrierung";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Cases are listed out of enum order, but every FinishTaskState member is handled:
        /// running, finished, error, cancelled, and PreShutDown, which says the program is closing.
        /// </summary>
        public static string ExtendedToString(this FinishTaskState value)
        {
            switch (value)
            {
                case FinishTaskState.Nothing:
                    return string.Empty;
                case FinishTaskState.Run:
                    return "Finisher wird ausgeführt";
                case FinishTaskState.Finished:
                    return "Finisher erfolgreich abgeschlossen";
                case FinishTaskState.Error:
                    return "Fehler beim Finisher";
                case FinishTaskState.Canceled:
                    return "Finisher abgebrochen";
                case FinishTaskState.PreShutDown:
                    return "Programm wird geschlossen";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Each of the eight CalibWorkState members has a case. Idle returns empty. The rest
        /// describe the step in turn: initialise the calibrator, set a new temperature, wait for
        /// temperature, wait for stability, stability reached and waiting for the measurement, save
        /// edge values, write the calibration table.
        /// </summary>
        public static string ExtendedToString(this CalibWorkState value)
        {
            switch (value)
            {
                case CalibWorkState.Idle:
                    return string.Empty;
                case CalibWorkState.Init:
                    return "Kalibrator initialisieren";
                case CalibWorkState.SetTemp:
                    return "Setze neuen Temperatur-Wert";
                case CalibWorkState.WaitTemp:
                    return "Warte auf Temperatur";
                case CalibWorkState.WaitStab:
                    return "Warte auf Stabilität";
                case CalibWorkState.WaitStabDelay:
                    // WaitStabDelay means stability is reached and the step now waits for the
                    // measurement.
                    return "Stabilität erreicht - Warte auf Messung";
                case CalibWorkState.SaveStep:
                    return "Kanten-Werte sichern";
                case CalibWorkState.Write:
                    return "Schreibe Kalibrierungstabelle in BelsaTor";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// SetTemp, WaitTemp, WaitStab and WaitStabDelay use the same texts as CalibWorkState; Init
        /// and SaveStep have certification wording.
        /// </summary>
        public static string ExtendedToString(this CertWorkState value)
        {
            switch (value)
            {
                case CertWorkState.Idle:
                    return string.Empty;
                case CertWorkState.Init:
                    return "Initialisiere Zertifizierungsprozess";
                case CertWorkState.SetTemp:
                    return "Setze neuen Temperatur-Wert";
                case CertWorkState.WaitTemp:
                    return "Warte auf Temperatur";
                case CertWorkState.WaitStab:
                    return "Warte auf Stabilität";
                case CertWorkState.WaitStabDelay:
                    return "Stabilität erreicht - Warte auf Messung";
                case CertWorkState.SaveStep:
                    return "Sichere Zertifizierungswerte";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Like CertWorkState, with calibrator-test wording for Init and SaveStep.
        /// </summary>
        public static string ExtendedToString(this ValidWorkState value)
        {
            switch (value)
            {
                case ValidWorkState.Idle:
                    return string.Empty;
                case ValidWorkState.Init:
                    return "Initialisiere Kalibratortest";
                case ValidWorkState.SetTemp:
                    return "Setze neuen Temperatur-Wert";
                case ValidWorkState.WaitTemp:
                    return "Warte auf Temperatur";
                case ValidWorkState.WaitStab:
                    return "Warte auf Stabilität";
                case ValidWorkState.WaitStabDelay:
                    return "Stabilität erreicht - Warte auf Messung";
                case ValidWorkState.SaveStep:
                    return "Sichere Kalibratortestwerte";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gives exactly the same text per member as the CalibWorkState overload.
        /// </summary>
        public static string ExtendedToString(this MalibWorkState value)
        {
            switch (value)
            {
                case MalibWorkState.Idle:
                    return string.Empty;
                case MalibWorkState.Init:
                    return "Kalibrator initialisieren";
                case MalibWorkState.SetTemp:
                    return "Setze neuen Temperatur-Wert";
                case MalibWorkState.WaitTemp:
                    return "Warte auf Temperatur";
                case MalibWorkState.WaitStab:
                    return "Warte auf Stabilität";
                case MalibWorkState.WaitStabDelay:
                    return "Stabilität erreicht - Warte auf Messung";
                case MalibWorkState.SaveStep:
                    return "Kanten-Werte sichern";
                case MalibWorkState.Write:
                    return "Schreibe Kalibrierungstabelle in BelsaTor";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only SaveStep yields text: the edge-saving line with the count appended, e.g. count 3
        /// gives "Kanten-Werte sichern - 3". Every other state gives an empty string, not its
        /// one-argument text.
        /// </summary>
        public static string ExtendedToString(this MalibWorkState value, int count)
        {
            if (value == MalibWorkState.SaveStep)
                return "Kanten-Werte sichern - " + count.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Same rule and the same edge-saving wording as the MalibWorkState overload, which differs
        /// from the one-argument CertWorkState SaveStep text; other states give empty.
        /// </summary>
        public static string ExtendedToString(this CertWorkState value, int count)
        {
            if (value == CertWorkState.SaveStep)
                return "Kanten-Werte sichern - " + count.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Idle has no case and falls to default, giving empty. The four other members are matched
        /// out of enum order: set finish temperature, wait for finish temperature, and for
        /// WaitPCShutdown and CallPCShutdown the texts shown on the next lines.
        /// </summary>
        public static string ExtendedToString(this FinishWorkState value)
        {
            switch (value)
            {
                case FinishWorkState.SetFinishTemp:
                    return "Setze Abschlusstemperatur";
                case FinishWorkState.WaitFinishTemp:
                    return "Warten auf Abschlusstemperatur";
                case FinishWorkState.WaitPCShutdown:
                    return "Fahre PC runter in 60 Sekunden";
                case FinishWorkState.CallPCShutdown:
                    return "Warten auf Herunterfahren";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the member name as text, except InvOp, which gives "InvOp-Timeout". BroadcastCmd
        /// has no case and gives an empty string, as does any unnamed value.
        /// </summary>
        public static string RspStateToString(this RspState rspState)
        {
            switch (rspState)
            {
                case RspState.AckOK:
                    return "AckOK";
                case RspState.AckErr:
                    return "AckErr";
                case RspState.DataOK:
                    return "DataOK";
                case RspState.DataErr:
                    return "DataErr";
                case RspState.Timeout:
                    return "Timeout";
                case RspState.InvOp:
                    return "InvOp-Timeout";
                case RspState.Nothing:
                    return "Nothing";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// All five EdgesRspState members are handled. OK reports the edges as read, and each error
        /// names what failed: reading the edge value, the temperature or the integration time, or
        /// setting the channel.
        /// </summary>
        public static string RspStateToString(this EdgesRspState rsp)
        {
            switch (rsp)
            {
                case EdgesRspState.EdgeReadError:
                    return "Fehler beim Lesen des Kantenwertes";
                case EdgesRspState.TempReadError:
                    return "Fehler beim Lesen des Temperaturwertes";
                case EdgesRspState.OK:
                    return "Kanten gelesen";
                case EdgesRspState.ChannelError:
                    return "Fehler beim Setzen des Kanals";
                case EdgesRspState.IntReadError:
                    return "Fehler beim Lesen der Integrationszeit";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// All six SpectrumRspState members are handled, in declaration order. OK reports the
        /// spectrum as read, and the five error texts name the failing step: reading channel
        /// parameters, reading or setting the debug mode, waiting for the spectrum, or reading it.
        /// </summary>
        public static string RspStateToString(this SpectrumRspState rsp)
        {
            switch (rsp)
            {
                case SpectrumRspState.ChannelReadError:
                    return "Fehler beim Lesen der Kanalparameter";
                case SpectrumRspState.OK:
                    return "Spektrum gelesen";
                case SpectrumRspState.DebugFlagReadError:
                    return "Fehler beim Lesen des Debugmodus";
                case SpectrumRspState.DebugFlagSetError:
                    return "Fehler beim Setzen des Debugmodus";
                case SpectrumRspState.SpectrumWaitError:
                    return "Fehler beim Warten aufs Spektrum";
                case SpectrumRspState.SpectrumReadError:
                    return "Fehler beim Lesen des Spektrums";
                default:
                    return string.Empty;
            }
        } 
    }
}
