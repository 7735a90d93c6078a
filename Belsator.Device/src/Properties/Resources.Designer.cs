namespace Belsator.Device.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Belsator.Device.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap abspielen
        {
            get
            {
                object obj = ResourceManager.GetObject("abspielen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap abspielen_small
        {
            get
            {
                object obj = ResourceManager.GetObject("abspielen_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap add_medium
        {
            get
            {
                object obj = ResourceManager.GetObject("add_medium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string AITCaption
        {
            get
            {
                return ResourceManager.GetString("AITCaption", resourceCulture);
            }
        }

        internal static string AITQuestion
        {
            get
            {
                return ResourceManager.GetString("AITQuestion", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap aktualisierung
        {
            get
            {
                object obj = ResourceManager.GetObject("aktualisierung", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap aktualisierung_small
        {
            get
            {
                object obj = ResourceManager.GetObject("aktualisierung_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Amount
        {
            get
            {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }

        internal static string AnalogOutput
        {
            get
            {
                return ResourceManager.GetString("AnalogOutput", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap append_small
        {
            get
            {
                object obj = ResourceManager.GetObject("append_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ArgumentError
        {
            get
            {
                return ResourceManager.GetString("ArgumentError", resourceCulture);
            }
        }

        internal static string AsciiBraket
        {
            get
            {
                return ResourceManager.GetString("AsciiBraket", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap bild
        {
            get
            {
                object obj = ResourceManager.GetObject("bild", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string BlockedBraket
        {
            get
            {
                return ResourceManager.GetString("BlockedBraket", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap box_checked_medium
        {
            get
            {
                object obj = ResourceManager.GetObject("box_checked_medium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap box_medium
        {
            get
            {
                object obj = ResourceManager.GetObject("box_medium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string CalibLadenCaption
        {
            get
            {
                return ResourceManager.GetString("CalibLadenCaption", resourceCulture);
            }
        }

        internal static string CalibrationCaption
        {
            get
            {
                return ResourceManager.GetString("CalibrationCaption", resourceCulture);
            }
        }

        internal static string CalibSpeichernCaption
        {
            get
            {
                return ResourceManager.GetString("CalibSpeichernCaption", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ccdback
        {
            get
            {
                object obj = ResourceManager.GetObject("ccdback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ChangeDeviceError
        {
            get
            {
                return ResourceManager.GetString("ChangeDeviceError", resourceCulture);
            }
        }

        internal static string ChannelSwitchTime
        {
            get
            {
                return ResourceManager.GetString("ChannelSwitchTime", resourceCulture);
            }
        }

        internal static string DateiLadeError
        {
            get
            {
                return ResourceManager.GetString("DateiLadeError", resourceCulture);
            }
        }

        internal static string DateiLadeFehler
        {
            get
            {
                return ResourceManager.GetString("DateiLadeFehler", resourceCulture);
            }
        }

        internal static string DateiSpeichernError
        {
            get
            {
                return ResourceManager.GetString("DateiSpeichernError", resourceCulture);
            }
        }

        internal static string DateiSpeichernFehler
        {
            get
            {
                return ResourceManager.GetString("DateiSpeichernFehler", resourceCulture);
            }
        }

        internal static string DateiSpeichernFin
        {
            get
            {
                return ResourceManager.GetString("DateiSpeichernFin", resourceCulture);
            }
        }

        internal static string DeviceFound
        {
            get
            {
                return ResourceManager.GetString("DeviceFound", resourceCulture);
            }
        }

        internal static string DeviceNotFound
        {
            get
            {
                return ResourceManager.GetString("DeviceNotFound", resourceCulture);
            }
        }

        internal static string DeviceTime
        {
            get
            {
                return ResourceManager.GetString("DeviceTime", resourceCulture);
            }
        }

        internal static string Edge
        {
            get
            {
                return ResourceManager.GetString("Edge", resourceCulture);
            }
        }

        internal static string EmptyDebugValue
        {
            get
            {
                return ResourceManager.GetString("EmptyDebugValue", resourceCulture);
            }
        }

        internal static string EmptyString
        {
            get
            {
                return ResourceManager.GetString("EmptyString", resourceCulture);
            }
        }

        internal static string ExcelSpeichernCaption
        {
            get
            {
                return ResourceManager.GetString("ExcelSpeichernCaption", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap foto_small
        {
            get
            {
                object obj = ResourceManager.GetObject("foto_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap herunterladen_small
        {
            get
            {
                object obj = ResourceManager.GetObject("herunterladen_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap hochladen_small
        {
            get
            {
                object obj = ResourceManager.GetObject("hochladen_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "id")]
        internal static string ID
        {
            get
            {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }

        internal static string ImageSpeichernCaption
        {
            get
            {
                return ResourceManager.GetString("ImageSpeichernCaption", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap info_medium
        {
            get
            {
                object obj = ResourceManager.GetObject("info_medium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string IntegrationTime
        {
            get
            {
                return ResourceManager.GetString("IntegrationTime", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap link_medium
        {
            get
            {
                object obj = ResourceManager.GetObject("link_medium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string LoadSpecCaption
        {
            get
            {
                return ResourceManager.GetString("LoadSpecCaption", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap logback
        {
            get
            {
                object obj = ResourceManager.GetObject("logback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logback_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("logback_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string LogConfig
        {
            get
            {
                return ResourceManager.GetString("LogConfig", resourceCulture);
            }
        }

        internal static string LostCertInfo
        {
            get
            {
                return ResourceManager.GetString("LostCertInfo", resourceCulture);
            }
        }

        internal static string MaxCalibPointsError
        {
            get
            {
                return ResourceManager.GetString("MaxCalibPointsError", resourceCulture);
            }
        }

        internal static string MaxCalibPointsErrorString
        {
            get
            {
                return ResourceManager.GetString("MaxCalibPointsErrorString", resourceCulture);
            }
        }

        internal static string ModbusBraket
        {
            get
            {
                return ResourceManager.GetString("ModbusBraket", resourceCulture);
            }
        }

        internal static string ModbusID
        {
            get
            {
                return ResourceManager.GetString("ModbusID", resourceCulture);
            }
        }

        internal static string NotSupportedBraket
        {
            get
            {
                return ResourceManager.GetString("NotSupportedBraket", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ordner
        {
            get
            {
                object obj = ResourceManager.GetObject("ordner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ordner_small
        {
            get
            {
                object obj = ResourceManager.GetObject("ordner_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap outback
        {
            get
            {
                object obj = ResourceManager.GetObject("outback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap outback_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("outback_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap pause
        {
            get
            {
                object obj = ResourceManager.GetObject("pause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap pause_small
        {
            get
            {
                object obj = ResourceManager.GetObject("pause_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ReadActivChannelError
        {
            get
            {
                return ResourceManager.GetString("ReadActivChannelError", resourceCulture);
            }
        }

        internal static string ReadAllChannelsError
        {
            get
            {
                return ResourceManager.GetString("ReadAllChannelsError", resourceCulture);
            }
        }

        internal static string ReadAnalogFormError
        {
            get
            {
                return ResourceManager.GetString("ReadAnalogFormError", resourceCulture);
            }
        }

        internal static string ReadCalibError
        {
            get
            {
                return ResourceManager.GetString("ReadCalibError", resourceCulture);
            }
        }

        internal static string ReadCalibErrorString
        {
            get
            {
                return ResourceManager.GetString("ReadCalibErrorString", resourceCulture);
            }
        }

        internal static string ReadChannelSwitch
        {
            get
            {
                return ResourceManager.GetString("ReadChannelSwitch", resourceCulture);
            }
        }

        internal static string ReadDeviceParameterError
        {
            get
            {
                return ResourceManager.GetString("ReadDeviceParameterError", resourceCulture);
            }
        }

        internal static string ReadDeviceTimeError
        {
            get
            {
                return ResourceManager.GetString("ReadDeviceTimeError", resourceCulture);
            }
        }

        internal static string ReadIntegrationTimesError
        {
            get
            {
                return ResourceManager.GetString("ReadIntegrationTimesError", resourceCulture);
            }
        }

        internal static string ReadLogConfError
        {
            get
            {
                return ResourceManager.GetString("ReadLogConfError", resourceCulture);
            }
        }

        internal static string ReadModbusIDError
        {
            get
            {
                return ResourceManager.GetString("ReadModbusIDError", resourceCulture);
            }
        }

        internal static string ReadOffTempError
        {
            get
            {
                return ResourceManager.GetString("ReadOffTempError", resourceCulture);
            }
        }

        internal static string ReadRelay3ConfError
        {
            get
            {
                return ResourceManager.GetString("ReadRelay3ConfError", resourceCulture);
            }
        }

        internal static string ReadRelay4ConfError
        {
            get
            {
                return ResourceManager.GetString("ReadRelay4ConfError", resourceCulture);
            }
        }

        internal static string ReadRelayLogicError
        {
            get
            {
                return ResourceManager.GetString("ReadRelayLogicError", resourceCulture);
            }
        }

        internal static string ReadSpecAvgError
        {
            get
            {
                return ResourceManager.GetString("ReadSpecAvgError", resourceCulture);
            }
        }

        internal static string ReadSpecSmoothError
        {
            get
            {
                return ResourceManager.GetString("ReadSpecSmoothError", resourceCulture);
            }
        }

        internal static string ReadSpectrumError
        {
            get
            {
                return ResourceManager.GetString("ReadSpectrumError", resourceCulture);
            }
        }

        internal static string ReadTempAvgError
        {
            get
            {
                return ResourceManager.GetString("ReadTempAvgError", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap rec_small
        {
            get
            {
                object obj = ResourceManager.GetObject("rec_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap recing_small
        {
            get
            {
                object obj = ResourceManager.GetObject("recing_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string RelayLogic
        {
            get
            {
                return ResourceManager.GetString("RelayLogic", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap remove_medium
        {
            get
            {
                object obj = ResourceManager.GetObject("remove_medium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap save
        {
            get
            {
                object obj = ResourceManager.GetObject("save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap save_small
        {
            get
            {
                object obj = ResourceManager.GetObject("save_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ScanError
        {
            get
            {
                return ResourceManager.GetString("ScanError", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap schreiben
        {
            get
            {
                object obj = ResourceManager.GetObject("schreiben", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap schreiben_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("schreiben_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap schreiben_small
        {
            get
            {
                object obj = ResourceManager.GetObject("schreiben_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string SelectedChannel
        {
            get
            {
                return ResourceManager.GetString("SelectedChannel", resourceCulture);
            }
        }

        internal static string SingleBraket
        {
            get
            {
                return ResourceManager.GetString("SingleBraket", resourceCulture);
            }
        }

        internal static string SpecAveraging
        {
            get
            {
                return ResourceManager.GetString("SpecAveraging", resourceCulture);
            }
        }

        internal static string SpecSmoothing
        {
            get
            {
                return ResourceManager.GetString("SpecSmoothing", resourceCulture);
            }
        }

        internal static string Spectra
        {
            get
            {
                return ResourceManager.GetString("Spectra", resourceCulture);
            }
        }

        internal static string SureStatement
        {
            get
            {
                return ResourceManager.GetString("SureStatement", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap sysback
        {
            get
            {
                object obj = ResourceManager.GetObject("sysback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string TimeUnit
        {
            get
            {
                return ResourceManager.GetString("TimeUnit", resourceCulture);
            }
        }

        internal static string TimeUnitString
        {
            get
            {
                return ResourceManager.GetString("TimeUnitString", resourceCulture);
            }
        }

        internal static string UnknownError
        {
            get
            {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap unlink_medium
        {
            get
            {
                object obj = ResourceManager.GetObject("unlink_medium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string WriteActivChannelError
        {
            get
            {
                return ResourceManager.GetString("WriteActivChannelError", resourceCulture);
            }
        }

        internal static string WriteAnalogFormError
        {
            get
            {
                return ResourceManager.GetString("WriteAnalogFormError", resourceCulture);
            }
        }

        internal static string WriteCalib
        {
            get
            {
                return ResourceManager.GetString("WriteCalib", resourceCulture);
            }
        }

        internal static string WriteCalibError
        {
            get
            {
                return ResourceManager.GetString("WriteCalibError", resourceCulture);
            }
        }

        internal static string WriteCalibErrorString
        {
            get
            {
                return ResourceManager.GetString("WriteCalibErrorString", resourceCulture);
            }
        }

        internal static string WriteCalibString
        {
            get
            {
                return ResourceManager.GetString("WriteCalibString", resourceCulture);
            }
        }

        internal static string WriteChannelSwitch
        {
            get
            {
                return ResourceManager.GetString("WriteChannelSwitch", resourceCulture);
            }
        }

        internal static string WriteDeviceTimeError
        {
            get
            {
                return ResourceManager.GetString("WriteDeviceTimeError", resourceCulture);
            }
        }

        internal static string WriteError
        {
            get
            {
                return ResourceManager.GetString("WriteError", resourceCulture);
            }
        }

        internal static string WriteIntegrationTimesError
        {
            get
            {
                return ResourceManager.GetString("WriteIntegrationTimesError", resourceCulture);
            }
        }

        internal static string WriteLogConfError
        {
            get
            {
                return ResourceManager.GetString("WriteLogConfError", resourceCulture);
            }
        }

        internal static string WriteModbusIDError
        {
            get
            {
                return ResourceManager.GetString("WriteModbusIDError", resourceCulture);
            }
        }

        internal static string WriteOffTempError
        {
            get
            {
                return ResourceManager.GetString("WriteOffTempError", resourceCulture);
            }
        }

        internal static string WriteRelay3ConfError
        {
            get
            {
                return ResourceManager.GetString("WriteRelay3ConfError", resourceCulture);
            }
        }

        internal static string WriteRelay4ConfError
        {
            get
            {
                return ResourceManager.GetString("WriteRelay4ConfError", resourceCulture);
            }
        }

        internal static string WriteRelayLogicError
        {
            get
            {
                return ResourceManager.GetString("WriteRelayLogicError", resourceCulture);
            }
        }

        internal static string WriteSpecAvgError
        {
            get
            {
                return ResourceManager.GetString("WriteSpecAvgError", resourceCulture);
            }
        }

        internal static string WriteSpecSmoothError
        {
            get
            {
                return ResourceManager.GetString("WriteSpecSmoothError", resourceCulture);
            }
        }

        internal static string WriteSpectrumError
        {
            get
            {
                return ResourceManager.GetString("WriteSpectrumError", resourceCulture);
            }
        }

        internal static string WriteTempAvgError
        {
            get
            {
                return ResourceManager.GetString("WriteTempAvgError", resourceCulture);
            }
        }
    }
}
