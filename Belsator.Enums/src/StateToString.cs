/*
 * Turns task states, work states and response states into display strings through extension
 * methods, one overload per enum. Task and work states give German status texts, and response
 * states give short English codes. Every switch ends in a default that returns an empty string, so
 * an undefined cast value such as (CalibTaskState)9 never throws. The idle or Nothing members also
 * return empty, so callers cannot tell an idle state from an undefined one.
 */
namespace Belsator.Enums
{
    public static class StateToString
    {
        /// <summary>
        /// Each of the five non-idle calibration task states maps to one fixed sentence that names
        /// the calibration.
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
                // This is reached only by values outside the enum, because all six members have
                // their own case.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// This has the same six-case shape as the calibration overload, with certification
        /// wording. Nothing and undefined values both give an empty string.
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
        /// The Valid task texts name the calibrator test. Each of the five non-idle states gets its
        /// own sentence.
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
        /// Malib has Wait in place of Paused, and it reuses the calibration wording. So
        /// MalibTaskState.Run and CalibTaskState.Run give identical strings, and Wait adds the text
        /// about waiting for temperature.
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
        /// PreShutDown gives a text saying the program is closing, not a Finisher phrase. Nothing
        /// and undefined values give an empty string.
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
        /// Idle gives an empty string, and every other calibration step has a text. The SetTemp,
        /// WaitTemp, WaitStab and WaitStabDelay texts are word for word the same as in the Cert,
        /// Valid and Malib work overloads.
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
        /// CertWorkState has no Write member, so only seven cases are needed. Only the Init and
        /// SaveStep texts differ from the calibration overload.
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
        /// This has the same seven-case layout as the Cert work overload. Only the Init and
        /// SaveStep texts name the calibrator test.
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
        /// Every Malib work text, including Write, is identical to the matching CalibWorkState
        /// text.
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
        /// Only SaveStep gives text here, with count appended by string concatenation: a count of 3
        /// yields "Kanten-Werte sichern - 3". Every other state, Init and Write included, gives an
        /// empty string and does not fall back to the one-argument texts.
        /// </summary>
        public static string ExtendedToString(this MalibWorkState value, int count)
        {
            if (value == MalibWorkState.SaveStep)
            {
                return "Kanten-Werte sichern - " + count;
            }
            return string.Empty;
        }

        /// <summary>
        /// SaveStep gives the edge-value wording plus the count, which is a different phrase from
        /// the one-argument Cert SaveStep text. The count is printed unchanged, so -1 yields
        /// "Kanten-Werte sichern - -1".
        /// </summary>
        public static string ExtendedToString(this CertWorkState value, int count)
        {
            if (value == CertWorkState.SaveStep)
            {
                return "Kanten-Werte sichern - " + count;
            }
            return string.Empty;
        }

        /// <summary>
        /// Idle has no case here, so it reaches the default and gives an empty string, like any
        /// undefined value.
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
        /// Most texts repeat the member name, but InvOp becomes "InvOp-Timeout". InvalidInp, Error
        /// and Canceled have no case, so they give an empty string.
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
        /// All nine AtcRspState members have a case. ChSumErr becomes "ChecksumErr", RecMemOverfl
        /// becomes "MemOverflow" and InvOp becomes "InvOp-Timeout". Only undefined values reach the
        /// default.
        /// </summary>
        public static string AtcRspStateToString(this AtcRspState rspState)
        {
            switch (rspState)
            {
                case AtcRspState.AckOK:
                    return "AckOK";
                case AtcRspState.AckErr:
                    return "AckErr";
                case AtcRspState.DataOK:
                    return "DataOK";
                case AtcRspState.DataErr:
                    return "DataErr";
                case AtcRspState.Timeout:
                    return "Timeout";
                case AtcRspState.InvOp:
                    return "InvOp-Timeout";
                case AtcRspState.Nothing:
                    return "Nothing";
                case AtcRspState.ChSumErr:
                    return "ChecksumErr";
                case AtcRspState.RecMemOverfl:
                    return "MemOverflow";
                default:
                    return string.Empty;
            }
        }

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
