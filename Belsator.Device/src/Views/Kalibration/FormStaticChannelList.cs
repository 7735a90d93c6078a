/*
 * Shows one selected measurement device at a time. Choosing an entry in the device list tears down
 * the previous device's view and port, opens the new one, enables only the controls its hardware
 * and firmware release support, reads its general parameters and builds one channel control per
 * channel. Every edit button makes the same round trip: read the current value from the device,
 * show a dialog, write the new value, then show the written value on acknowledge, the device value
 * on cancel, or an empty field on any failure. AutoIt and DebugMode are data-bound to check boxes,
 * so user clicks write to the device, while the ignoreWriteEvents flag lets device reads update
 * them without writing back. Live mode runs a background loop that reads all temperatures once per
 * tick and hands them to the channel controls on the UI thread through a progress reporter.
 */
using Belsator.Controls;
using Belsator.Device.Controls;
using Belsator.Device.Properties;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;
using Belsator.Views.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Belsator.Device.Views.Kalibration
{
	/// <summary>
	/// The form raises PropertyChanged so that the data bindings added in the Load handler keep the
	/// two check boxes in step with AutoIt and DebugMode.
	/// </summary>
	public class FormStaticChannelList
        :
            Form,
            INotifyPropertyChanged
	{
		#region members

		/// <summary>
		/// Milliseconds; used both as the pause between live temperature reads and as the wait
		/// after an acknowledged debug flag write.
		/// </summary>
		private const int tickTime               = 1000;
		/// <summary>
		/// Devices offered in the selection box, in the same order as its items, so the selected
		/// index picks the target directly.
		/// </summary>
		private readonly List<ICalibTarget> targets;
		/// <summary>
		/// Channel controls of the current device, in channel order from 1; cleared together with
		/// the flow panel whenever the device changes or the form closes.
		/// </summary>
		private readonly List<UCStaticChannel> listTempChannel = new List<UCStaticChannel>();
		/// <summary>
		/// Indexed 0 to 3 for relays K1 to K4; on logic relay hardware only the first min(channel
		/// count, 4) are enabled.
		/// </summary>
		private readonly UCPictureButton[] relayButtons;
		/// <summary>
		/// Non-null only while live polling runs; the stop button, a device switch and the closing
		/// handler cancel through it, and the start handler resets it to null when the loop ends.
		/// </summary>
		private CancellationTokenSource cts;
		/// <summary>
		/// While true, setting AutoIt or DebugMode only stores the value and sends nothing to the
		/// device; ReadDeviceParameter raises it so that showing device state does not echo writes
		/// back.
		/// </summary>
		private bool ignoreWriteEvents;
		/// <summary>
		/// Starts as Checked, so ClearDeviceParameter asks about re-enabling only after the device
		/// reported Unchecked or the user chose it.
		/// </summary>
		private CheckState mAutoIt    = CheckState.Checked;
		private bool mDebugMode;
		private IBelsatorCom BelsatorCom;
		private IHardwareConfiguration hardware;
		private IReleaseInformation release;
		/// <summary>
		/// Currently selected device; null until the first selection, which the reload and start
		/// buttons check before touching the device.
		/// </summary>
		private ICalibTarget BelsatorTarget;
		/// <summary>
		/// Range and precision for the channel switch time, picked per firmware release on device
		/// selection and handed to every channel control.
		/// </summary>
		private NumericOptions numOpt;
		/// <summary>
		/// The sync check box handler writes this field directly; new channel controls copy it when
		/// they are created.
		/// </summary>
		private bool synchronization;
		/// <summary>
		/// The running live polling task, kept so the closing handler can wait for it to end.
		/// </summary>
		private Task tempPoller;
		#endregion

		#region events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Properties

		/// <summary>
		/// The setter writes the new state to the device first and stores whatever WriteAutoIt
		/// returns, which is Indeterminate when the device did not acknowledge; the change
		/// notification then pushes that result back into the bound check box.
		/// </summary>
		public CheckState AutoIt {
			get => mAutoIt;
			set
			{
				if (mAutoIt != value)
				{
					mAutoIt = WriteAutoIt( value );
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Stores the result of WriteDebugMode, which is the old state when the write fails, so the
		/// bound check box snaps back. Example: requesting true on a device that refuses stores
		/// false again and still notifies.
		/// </summary>
		public bool DebugMode {
			get => mDebugMode;
			set
			{
				if (mDebugMode != value)
				{
					mDebugMode = WriteDebugMode( value );
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Unlike the sync check box handler, this path raises PropertyChanged after pushing the
		/// value to all channel controls.
		/// </summary>
		public bool Synchronization {
			get => synchronization;
			set
			{
				if (synchronization != value)
				{
					synchronization = value;
					SetChannelSynchronization( value );
					OnPropertyChanged();
				}
			}
		}

		#endregion

		#region constructor

		/// <summary>
		/// The channel events are static on UCStaticChannel, so this form hears changes from every
		/// channel control instance. InitializeComponent must run first, because the relay button
		/// array and the combo box items need the controls it creates.
		/// </summary>
		public FormStaticChannelList(List<ICalibTarget> list)
		{
			InitializeComponent();

			UCStaticChannel.ChannelsChanged += UCTempChannel_ChannelsChanged;
			UCStaticChannel.SyncNeeded      += UCChannel_Synchronization;

			relayButtons = new[]
			               {
				               pbLogicalRelay1,
				               pbLogicalRelay2,
				               pbLogicalRelay3,
				               pbLogicalRelay4
			               };

			targets = list;

			foreach (var target in targets)
			{
				// Only the display text is added; the item index alone links an entry back to its
				// target in targets.
				cbFotemps.Items.Add( target.ToString() );
			}
		}

		#endregion

		#region public

		/// <summary>
		/// Reads each general parameter with its own request and fills the matching field. When one
		/// read fails, that field is cleared or shows its error state, and the remaining reads
		/// still run. Analog, relay, bus address and logging parts are read only when the hardware
		/// (and, for analog, the firmware release) supports them, matching the enabling done on
		/// selection. An exception aborts the remaining reads and shows an error, and the finally
		/// block always lowers ignoreWriteEvents again.
		/// </summary>
		public void ReadDeviceParameter()
		{
			try
			{
				// Must be raised before AutoIt and DebugMode are assigned below; otherwise showing
				// the device state would write it straight back to the device.
				ignoreWriteEvents = true;
				Logger.WriteMessage( DeviceDict.ReadDeviceParameter( BelsatorTarget.SerialNumber ) );
				var adjresult = BelsatorCom.GetSpecAveraging( out var val );

				if (adjresult == RspState.Success)
				{
					tbSpecAvgCnt.Text = Convert.ToString( val );
				}
				else
				{
					tbSpecAvgCnt.Text = string.Empty;
				}

				adjresult = BelsatorCom.GetSpecSmooth( out val );

				if (adjresult == RspState.Success)
				{
					tbSpecSmooth.Text = Convert.ToString( val );
				}
				else
				{
					tbSpecSmooth.Text = string.Empty;
				}

				var adjresult2 = BelsatorCom.GetAutoIntegration( out var cbState );

				if (adjresult2 == RspState.Success)
				{
					if (cbState)
					{
						AutoIt = CheckState.Checked;
					}
					else
					{
						AutoIt = CheckState.Unchecked;
					}
				}
				else
				{
					// A failed read shows the check box as Indeterminate; WriteAutoIt passes
					// Indeterminate through without any device write.
					AutoIt = CheckState.Indeterminate;
				}

				// The out variable is a local bit array; only its first bit is taken as the debug
				// flag.
				var result = BelsatorCom.GetDebugFlag( out var mDebugMode );

				if (result == RspState.Success)
				{
					if (mDebugMode[0])
					{
						DebugMode = true;
					}
					else
					{
						DebugMode = false;
					}
				}
				else
				{
					// A failed read shows the flag as off.
					DebugMode = false;
				}

				result = BelsatorCom.GetChannelSwitchTime( out var delTime );

				if (result == RspState.Success)
				{
					// The raw switch time is formatted through numOpt, whose precision depends on
					// the firmware release chosen during selection.
					tbChannelChangeDelay.Text = numOpt.FormatString( delTime );
				}
				else
				{
					tbChannelChangeDelay.Text = string.Empty;
				}

				result = BelsatorCom.GetActiveChannel( out var ba );

				if (result == RspState.Success)
				{
					clrChannelEnabled.SetChannelEnabled( ba );
				}
				else
				{
					clrChannelEnabled.SetError();
				}

				// This is the same condition that enables the analog field on selection, so the
				// field is filled only when it is enabled.
				if ((hardware.Analog != AnalogType.None) && release.CheckRelease( 3, 1, 202 ))
				{
					result = BelsatorCom.GetAnalogForm( out var analogOut );

					if (result == RspState.Success)
					{
						tbAnalogOut.Text = analogOut.GetDisplayDescription();
					   
					}
					else
					{
						tbAnalogOut.Text = string.Empty;
					}
				}

				if (hardware.Relay == RelayType.Extended)
				{
					result = BelsatorCom.GetRelayTarget( out var relayTarget );

					if (result == RspState.Success)
					{
						// Item1 holds the channel mask for relay K3 and Item2 the mask for K4.
						clrRelayK3.SetChannelEnabled( relayTarget.Item1 );
						clrRelayK4.SetChannelEnabled( relayTarget.Item2 );
					}
					else
					{
						clrRelayK3.SetError();
						clrRelayK4.SetError();
					}
				}

				// The bus address is not read over a USB connection, even when the hardware
				// supports it.
				if (hardware.Modbus && (BelsatorTarget.ComType != ComType.USB))
				{
					result = BelsatorCom.GetModbusID( out val );

					if (result == RspState.Success)
					{
						tbModbusID.Text = Convert.ToString( val );
					}
					else
					{
						tbModbusID.Text = string.Empty;
					}
				}

				if (hardware.Logging)
				{
					result = BelsatorCom.GetSystemTime( out var sysTime );

					if (result == RspState.Success)
					{
						tbDate.Text = sysTime.ToString( "dd.MM.yyyy HH:mm:ss" );
					}
					else
					{
						tbDate.Text = string.Empty;
					}

					result = BelsatorCom.GetLogConfig( out var logConfig );

					if (result == RspState.Success)
					{
						switch (logConfig.Modus)
						{
							case DeviceLogMode.NoLogging:
								tbLogMode.Text     = DeviceLogMode.NoLogging.GetDisplayDescription();
								// Only the interval mode has an interval to show; the other modes
								// blank the field.
								tbLogInterval.Text = null;

								break;
							case DeviceLogMode.StoreNext:
								tbLogMode.Text     = DeviceLogMode.StoreNext.GetDisplayDescription();
								tbLogInterval.Text = null;

								break;
							case DeviceLogMode.Interval:
								tbLogMode.Text     = DeviceLogMode.Interval.GetDisplayDescription();
								tbLogInterval.Text = logConfig.Interval.ToString();

								break;
						}
					}
					else
					{
						tbLogMode.Text     = string.Empty;
						tbLogInterval.Text = string.Empty;
					}
				}
			}
			catch (Exception e)
			{
				// Fields filled before the exception keep their new values.
				Logger.ShowError( Resources.ReadDeviceParameterError, e );
			}
			finally
			{
				ignoreWriteEvents = false;
			}
		}

		#endregion

		#region protected

		/// <summary>
		/// CallerMemberName fills in the calling property's name, which the data bindings match
		/// against "AutoIt" and "DebugMode".
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( propertyName ) );
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UCStaticChannel.ChannelsChanged -= UCTempChannel_ChannelsChanged;
				UCStaticChannel.SyncNeeded      -= UCChannel_Synchronization;
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion

		#region private

		/// <summary>
		/// Channel numbers run from 1 to cnt, so the control for channel n later reads index n-1 of
		/// each device array. Every control shares the form's connection and numOpt, so this must
		/// run after the selection handler has set both.
		/// </summary>
		private void AddChannelObjects(int cnt)
		{
			for (var i = 1; i <= cnt; i++)
			{
				var ctrl = new UCStaticChannel( i, BelsatorTarget.SerialNumber, BelsatorCom, BelsatorTarget.BelsatorHardware, numOpt ) { Synchronized = synchronization };

				flowLayoutPanel1.Controls.Add( ctrl );
				listTempChannel.Add( ctrl );
			}
		}

		/// <summary>
		/// The analog output form is read again right before the dialog, so the dialog starts from
		/// the device's current value rather than from the text field.
		/// </summary>
		private void BtnAnalogOut_Click(object sender, EventArgs e)
		{
			DialogEnumResult<AnalogOutputType> diaResult;
			string adjVal = null;

			try
			{
				var result = BelsatorCom.GetAnalogForm( out var analOut );

				if (result == RspState.Success)
				{
					diaResult = EnumDialog.Show( Resources.AnalogOutput, analOut );

					if (diaResult.DialogResult == DialogResult.OK)
					{
						Logger.WriteMessage(
							DeviceDict.WriteAnalogForm( BelsatorTarget.SerialNumber, diaResult.Value.GetDisplayDescription() ) );

						var result1 = BelsatorCom.SetAnalogForm( diaResult.Value );
						// Only Ack counts as a successful write; any other response raises
						// InvalidOperationException, which the handler reports as a write error.
						if (result1 == RspState.Ack)
						{

							adjVal = diaResult.Value.GetDisplayDescription();
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteAnalogForm );
						}
					}
					else
					{
						adjVal = analOut.GetDisplayDescription();
					}
				}
				else
				{
					// Read failures raise ArgumentException so the catch blocks below can tell
					// them apart from write failures.
					throw new ArgumentException( ErrorDict.ReadAnalogForm );
				}

			}
			catch(ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				adjVal = string.Empty;
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				adjVal = string.Empty;
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );             
				adjVal = string.Empty;

			}
			finally
			{
				// Runs on every path: the written value on Ack, the device's value on cancel, and
				// an empty field after any error.
				tbAnalogOut.Text = adjVal;
			}
		}

		/// <summary>
		/// Same read, dialog and write round trip as the other edit handlers. The value passes
		/// through numOpt both ways, so the dialog range is 0.0 to 2097.1 in tenths or 0 to 255,
		/// depending on the firmware release.
		/// </summary>
		private void BtnChannelChangeDelay_Click(object sender, EventArgs e)
		{
			DialogUshortResult diaResult;
			string             adjVal = null;

			try
			{
				var result = BelsatorCom.GetChannelSwitchTime( out var delayTime );

				if (result == RspState.Success)
				{
					// numOpt.GetDecimal converts the raw device value into the decimal shown in
					// the dialog; the dialog returns the raw ushort that is written below.
					diaResult = InputDialog.ShowUshort( Resources.ChannelSwitchTime,
					                                    Resources.TimeUnit,
					                                    numOpt,
					                                    numOpt.GetDecimal( delayTime ) );

					if (diaResult.DialogResult == DialogResult.OK)
					{
						Logger.WriteMessage( DeviceDict.WriteChannelChangeDelay( BelsatorTarget.SerialNumber,
						                                                         numOpt.FormatString( diaResult.Value ) ) );

						var result1 = BelsatorCom.SetChannelSwitchTime( diaResult.Value );

						if (result1 == RspState.Ack)
						{
						

							adjVal = numOpt.FormatString( diaResult.Value );
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteChannelSwitch );
						}
					}
					else
					{
						adjVal = numOpt.FormatString( delayTime );
					}
				}
				else
				{
					throw new ArgumentException( ErrorDict.ReadChannelSwitch );
				}
			}
			catch (ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				adjVal = string.Empty;
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				adjVal = string.Empty;
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );               
				adjVal = string.Empty;

			}
			finally
			{
				tbChannelChangeDelay.Text = adjVal;
			}
		}

		/// <summary>
		/// Besides the LED row, the Active flag of every channel control is updated from the same
		/// mask, both after a successful write and after cancel.
		/// </summary>
		private void BtnChannelsEnable_Click(object sender, EventArgs e)
		{
			try
			{
				var result = BelsatorCom.GetActiveChannel( out var ba );

				if (result == RspState.Success)
				{
					// The dialog covers exactly ChannelCnt bits; the final argument is true here,
					// while the relay dialogs pass false.
					var diaResult = BitArrayDialog.Show( Resources.SelectedChannel, BelsatorTarget.ChannelCnt, ba, true );

					if (diaResult.DialogResult == DialogResult.OK)
					{
						Logger.WriteMessage( DeviceDict.SetChannelSetup( BelsatorTarget.SerialNumber, diaResult.Value ) );

						var result1 = BelsatorCom.SetActiveChannel( diaResult.Value );

						if (result1 == RspState.Ack)
						{
	

							clrChannelEnabled.SetChannelEnabled( diaResult.Value );

							foreach (var tc in listTempChannel)
							{
								// ChannelNumber is 1-based, so channel 1 takes bit 0 of the mask.
								tc.Active = diaResult.Value[tc.ChannelNumber - 1];
							}
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteActivChannel );
						}
					}
					else
					{
						clrChannelEnabled.SetChannelEnabled( ba );

						foreach (var tc in listTempChannel)
						{
							tc.Active = ba[tc.ChannelNumber - 1];
						}
					}
				}
				else
				{
					throw new ArgumentException( ErrorDict.ReadActivChannel );
				}
			}
			catch (ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				clrChannelEnabled.SetError();
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				clrChannelEnabled.SetError();
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );           
				clrChannelEnabled.SetError();
			}
		}

		/// <summary>
		/// The device time is shown and logged as day.month.year hours:minutes:seconds; after a
		/// successful write the same text goes into the field.
		/// </summary>
		private void BtnDateTime_Click(object sender, EventArgs e)
		{
			DialogDateTimeResult diaResult;
			string               str = null;

			try
			{	
				var result = BelsatorCom.GetSystemTime( out var sysTime );

				if (result == RspState.Success)
				{
					diaResult = DateTimeDialog.Show( Resources.DeviceTime, sysTime );

					if (diaResult.DialogResult == DialogResult.OK)
					{
						var formatted = diaResult.Value.ToString( "dd.MM.yyyy HH:mm:ss" );
						Logger.WriteMessage( DeviceDict.WriteDeviceTime( BelsatorTarget.SerialNumber, formatted ) );

						var result1 = BelsatorCom.SetSystemTime( diaResult.Value );

						if (result1 == RspState.Ack)
						{
							str = formatted;
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteDeviceTime );
						}
					}
					else
					{
						str = sysTime.ToString( "dd.MM.yyyy HH:mm:ss" );
					}
				}
				else
				{
					throw new ArgumentException( ErrorDict.ReadDeviceTime );
				}

			}
			catch (ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				str = string.Empty;
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				str = string.Empty;
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );               
				str = string.Empty;

			}
			finally
			{
				tbDate.Text = str;
			}
		}

		/// <summary>
		/// A failure here is only logged; no error box is shown.
		/// </summary>
		private void BtnDeviceInfo_Click(object sender, EventArgs e)
		{
			try
			{
				DeviceInfoBox.ShowDeviceInfo( BelsatorTarget.SerialNumber, BelsatorTarget.ModuleName, BelsatorTarget.ChannelCnt, BelsatorTarget.DevType, BelsatorTarget.BelsatorHardware );
			}
			catch (Exception ex)
			{
				Logger.WriteError( ex );
			}
		}

		/// <summary>
		/// Mode and interval are set together in the finally block; the interval stays empty for
		/// every mode except Interval.
		/// </summary>
		private void BtnLogMode_Click(object sender, EventArgs e)
		{
			DialogLogConfigResult diaResult;
			string                adjMode = null;
			string                adjInterval = null;
			
			try
			{
				var result = BelsatorCom.GetLogConfig( out var logConfig );

				if (result == RspState.Success)
				{
					diaResult = LogConfigDialog.Show( Resources.LogConfig, logConfig );

					if (diaResult.DialogResult == DialogResult.OK)
					{
						Logger.WriteMessage( DeviceDict.WriteLogConf( BelsatorTarget.SerialNumber,
						                                              diaResult.Value.Modus.GetDisplayDescription() ) );

						var result1 = BelsatorCom.SetLogConfig( diaResult.Value );

						if (result1 == RspState.Ack)
						{
	
							switch (diaResult.Value.Modus)
							{
								case DeviceLogMode.NoLogging:
									adjMode     = DeviceLogMode.NoLogging.GetDisplayDescription();
									adjInterval = null;

									break;
								case DeviceLogMode.StoreNext:
									adjMode     = DeviceLogMode.StoreNext.GetDisplayDescription();
									adjInterval = null;

									break;
								case DeviceLogMode.Interval:
									adjMode     = DeviceLogMode.Interval.GetDisplayDescription();
									adjInterval = diaResult.Value.Interval.ToString();

									break;
							}
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteLogConf );
						}
					}
					else
					{
						switch (logConfig.Modus)
						{
							case DeviceLogMode.NoLogging:
								adjMode     = DeviceLogMode.NoLogging.GetDisplayDescription();
								adjInterval = null;

								break;
							case DeviceLogMode.StoreNext:
								adjMode     = DeviceLogMode.StoreNext.GetDisplayDescription();
								adjInterval = null;

								break;
							case DeviceLogMode.Interval:
								adjMode     = DeviceLogMode.Interval.GetDisplayDescription();
								adjInterval = logConfig.Interval.ToString();

								break;
						}
					}
				}
				else
				{
					throw new ArgumentException( ErrorDict.ReadLogConf );
				}
			}
			catch (ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				adjMode     = string.Empty;
				adjInterval = string.Empty;
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				adjMode     = string.Empty;
				adjInterval = string.Empty;
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );                
				adjMode     = string.Empty;
				adjInterval = string.Empty;

			}
			finally
			{
				tbLogMode.Text     = adjMode;
				tbLogInterval.Text = adjInterval;
			}
		}

		/// <summary>
		/// The local NumericOptions shadows the field and limits the dialog to 1 to 255; the field
		/// numOpt is not changed.
		/// </summary>
		private void BtnModbus_Click(object sender, EventArgs e)
		{
			DialogByteResult diaResult;
			string           adjVal = null;

			try
			{
				var result = BelsatorCom.GetModbusID( out var val );

				if (result == RspState.Success)
				{
					var numOpt = new NumericOptions( 1, 255 );
					diaResult = InputDialog.ShowByte( "Parameter Setzen", "ModbusID", numOpt, Convert.ToDecimal( val ) );

					if (diaResult.DialogResult == DialogResult.OK)
					{
						Logger.WriteMessage( DeviceDict.WriteModbusID( BelsatorTarget.SerialNumber,
						                                               Convert.ToString( diaResult.Value ) ) );

						var result1 = BelsatorCom.SetModbusID( diaResult.Value );

						if (result1 == RspState.Ack)
						{
					

							adjVal = Convert.ToString( diaResult.Value );
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteModbusID );
						}
					}
					else
					{
						adjVal = Convert.ToString( val );
					}
				}
				else
				{
					throw new ArgumentException( ErrorDict.ReadModbusID );
				}
			}
			catch (ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				adjVal = string.Empty;
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				adjVal = string.Empty;
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );               
				adjVal = string.Empty;

			}
			finally
			{
				tbModbusID.Text = adjVal;
			}
		}

		/// <summary>
		/// Reads both relay masks but edits and shows only the K3 mask in Item1; an error marks
		/// only the K3 LED row.
		/// </summary>
		private void BtnRelay3Change_Click(object sender, EventArgs e)
		{
			try
			{
				var result = BelsatorCom.GetRelayTarget( out var val );

				if (result == RspState.Success)
				{
					var diaResult = BitArrayDialog.Show( Resources.SelectedChannel, BelsatorTarget.ChannelCnt, val.Item1, false );

					if (diaResult.DialogResult == DialogResult.OK)
					{
						Logger.WriteMessage( DeviceDict.WriteRelay3Conf( BelsatorTarget.SerialNumber, diaResult.Value ) );

						var result1 = BelsatorCom.SetRelay3Target( diaResult.Value );

						if (result1 == RspState.Ack)
						{
							clrRelayK3.SetChannelEnabled( diaResult.Value );
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteRelay3Conf );
						}
					}
					else
					{
						clrRelayK3.SetChannelEnabled( val.Item1 );
					}
				}
				else
				{
					throw new ArgumentException( ErrorDict.ReadRelay3Conf );
				}
			}
			catch (ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				clrRelayK3.SetError();
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				clrRelayK3.SetError();
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );               
				clrRelayK3.SetError();

			}
		}

		/// <summary>
		/// Same steps as the K3 handler, for relay K4, using Item2 of the same read.
		/// </summary>
		private void BtnRelay4Change_Click(object sender, EventArgs e)
		{
			try
			{
				var result = BelsatorCom.GetRelayTarget( out var val );

				if (result == RspState.Success)
				{
					var diaResult = BitArrayDialog.Show( Resources.SelectedChannel, BelsatorTarget.ChannelCnt, val.Item2, false );

					if (diaResult.DialogResult == DialogResult.OK)
					{     
						Logger.WriteMessage( DeviceDict.WriteRelay4Conf( BelsatorTarget.SerialNumber, diaResult.Value ) );

						var result1 = BelsatorCom.SetRelay4Target( diaResult.Value );

						if (result1 == RspState.Ack)
						{

							clrRelayK4.SetChannelEnabled( diaResult.Value );
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteRelay4Conf );
						}
					}
					else
					{
						clrRelayK4.SetChannelEnabled( val.Item2 );
					}
				}
				else
				{
					throw new ArgumentException( ErrorDict.ReadRelay4Conf );
				}
			}
			catch (ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				clrRelayK4.SetError();
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				clrRelayK4.SetError();
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );               
				clrRelayK4.SetError();
			}
		}

		/// <summary>
		/// Does nothing until a device has been selected, because the channel reads need its
		/// connection.
		/// </summary>
		private void BtnReloadChannelParams_Click(object sender, EventArgs e)
		{
			if (BelsatorTarget != null)
			{
				ReadAllChannels();
			}
		}

		private void BtnReloadGeneral_Click(object sender, EventArgs e)
		{
			if (BelsatorTarget != null)
			{
				ReadDeviceParameter();
			}
		}

		/// <summary>
		/// The field starts as the current text, so cancelling leaves it unchanged. The current
		/// text is converted to a decimal as the dialog's start value; non-numeric text throws,
		/// lands in the general catch and blanks the field. On Ack the serial number is also stored
		/// on the target, and the combo box item is rewritten from the target's text.
		/// </summary>
		private void BtnSetSerialNum_Click(object sender, EventArgs e)
		{
			DialogStringResult diaResult;
			string             adjVal = tbSerialNum.Text;
			try
			{
				var numOpt = new NumericOptions( 0,  99999 );
				diaResult = InputDialog.ShowString( "Parameter Setzen", "Seriennummer", numOpt, Convert.ToDecimal( tbSerialNum.Text ) );

				if (diaResult.DialogResult == DialogResult.OK)
				{
					Logger.WriteMessage( DeviceDict.WriteSerialNumber( BelsatorTarget.SerialNumber,
					                                                   diaResult.Value ) );

					var result1 = BelsatorCom.SetSerialNumber( diaResult.Value );

					if (result1 == RspState.Ack)
					{
						BelsatorTarget.SetSerialNumber( diaResult.Value );
						adjVal = diaResult.Value;
						cbFotemps.Items[cbFotemps.SelectedIndex] = BelsatorTarget.ToString();
					}
					else
					{
						throw new InvalidOperationException( ErrorDict.WriteSerialNumber );
					}
				}
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				adjVal = string.Empty;
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );               
				adjVal = string.Empty;

			}
			finally
			{
				tbSerialNum.Text = adjVal;
			}
		}

		/// <summary>
		/// Spectral averaging is limited to 1 to 10 by the local NumericOptions; otherwise this is
		/// the usual read, dialog and write round trip.
		/// </summary>
		private void BtnSpecAvgCnt_Click(object sender, EventArgs e)
		{
			DialogByteResult diaResult;
			string           adjVal = null;

			try
			{
				var result = BelsatorCom.GetSpecAveraging( out var val );

				if (result == RspState.Success)
				{
					var numOpt = new NumericOptions( 1, 10 );
					diaResult = InputDialog.ShowByte( Resources.SpecAveraging,
					                                  Resources.Amount,
					                                  numOpt,
					                                  Convert.ToDecimal( val ) );

					if (diaResult.DialogResult == DialogResult.OK)
					{
						Logger.WriteMessage( DeviceDict.WriteSpecAvg( BelsatorTarget.SerialNumber,
						                                              Convert.ToString( diaResult.Value ) ) );

						var result1 = BelsatorCom.SetSpecAveraging( diaResult.Value );

						if (result1 == RspState.Ack)
						{
							
							adjVal = Convert.ToString( diaResult.Value );
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteSpecAvg );
						}
					}
					else
					{
						adjVal = Convert.ToString( val );
					}
				}
				else
				{
					throw new ArgumentException( ErrorDict.ReadSpecAvg );
				}
			}
			catch (ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				adjVal = string.Empty;
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				adjVal = string.Empty;
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );
				adjVal = string.Empty;

			}
			finally
			{
				tbSpecAvgCnt.Text = adjVal;
			}
		}

		/// <summary>
		/// Same round trip as the averaging handler, with the same 1 to 10 range.
		/// </summary>
		private void BtnSpecSmooth_Click(object sender, EventArgs e)
		{
			DialogByteResult diaResult;
			string           adjVal = null;

			try
			{
				var result = BelsatorCom.GetSpecSmooth( out var val );

				if (result == RspState.Success)
				{
					var numOpt = new NumericOptions( 1, 10 );
					diaResult = InputDialog.ShowByte( Resources.SpecSmoothing,
					                                  Resources.Amount,
					                                  numOpt,
					                                  Convert.ToDecimal( val ) );

					if (diaResult.DialogResult == DialogResult.OK)
					{
						Logger.WriteMessage( DeviceDict.WriteSpecSmooth( BelsatorTarget.SerialNumber,
						                                                 Convert.ToString( diaResult.Value ) ) );

						var result1 = BelsatorCom.SetSpecSmooth( diaResult.Value );

						if (result1 == RspState.Ack)
						{
						  

							adjVal = Convert.ToString( diaResult.Value );
						}
						else
						{
							throw new InvalidOperationException( ErrorDict.WriteSpecSmooth );
						}
					}
					else
					{
						adjVal = Convert.ToString( val );
					}
				}
				else
				{
					throw new ArgumentException( ErrorDict.ReadSpecSmooth );
				}
			}
			catch (ArgumentException ae)
			{
				Logger.ShowError( ErrorDict.ArgumentErrorString, ae );
				adjVal = string.Empty;
			}
			catch (InvalidOperationException ie)
			{
				Logger.ShowError( ErrorDict.Write, ie );
				adjVal = string.Empty;
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.Unspecified, ex );
				adjVal = string.Empty;

			}
			finally
			{
				tbSpecSmooth.Text = adjVal;
			}
		}

		/// <summary>
		/// The Progress instance is created on the UI thread, so each report from the background
		/// loop reaches ReportTemp there. Stopping cancels the token, and the delay in ReadTemp
		/// then throws a cancellation exception; that is logged as the normal end, while any other
		/// exception is shown as an error. Either way the finally block resets the buttons and
		/// drops the token source.
		/// </summary>
		private async void BtnStartTempPolling_Click(object sender, EventArgs e)
		{
			if (BelsatorTarget == null)
			{
				return;
			}
           
			btnStartTempPolling.Enabled = false;
			btnStopTempPolling.Enabled  = true;

			cts = new CancellationTokenSource();
			var progress = new Progress<ChannelValueCarrier>( ReportTemp );

			try
			{
				// Task.Run unwraps the async loop, so awaiting tempPoller waits for the loop
				// itself, not just for its start.
				tempPoller =  Task.Run( () => ReadTemp( progress ) );

				await tempPoller;
			}
			catch (OperationCanceledException)
			{
				Logger.WriteMessage( DeviceDict.FinishReadTemps( BelsatorTarget.SerialNumber ) );
			}
			catch (Exception ex)
			{
				Logger.ShowError( ErrorDict.ReadTemp, ex );
			}
			finally
			{
				cts                         = null;
				btnStartTempPolling.Enabled = true;
				btnStopTempPolling.Enabled  = false;
			}
		}

		private void BtnStopTempPolling_Click(object sender, EventArgs e)
		{
			// The null check means a click outside live mode does nothing.
			cts?.Cancel();
		}

		/// <summary>
		/// Writes the synchronization field directly rather than through the Synchronization
		/// property, so no PropertyChanged is raised here; the icon switches between the linked and
		/// unlinked images.
		/// </summary>
		private void CbChannelSync_CheckedChanged(object sender, EventArgs e)
		{
			if (sender is CheckBox ctrl)
			{
				if (ctrl.Checked)
				{
					ctrl.BackgroundImage = Resources.link_medium;
					synchronization      = true;
				}
				else
				{
					ctrl.BackgroundImage = Resources.unlink_medium;
					synchronization      = false;
				}

				foreach (var tc in listTempChannel)
				{
					tc.Synchronized = synchronization;
				}
			}
		}

		/// <summary>
		/// Order matters: the previous device's view is cleared and its port closed before the
		/// fields switch to the new target. Then numOpt is chosen, the port opened, controls
		/// enabled by capability and general parameters read. Only after that are the channel
		/// controls built and filled, because they depend on numOpt and the connection. Any
		/// exception stops the remaining steps and shows an error, leaving the controls enabled so
		/// far.
		/// </summary>
		private void CbFotemps_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (BelsatorTarget != null)
			{
				if (cts != null)
				{
					cts.Cancel();
					try
					{
						tempPoller.Wait();
					}
					catch
					{
						// ignore
					}
				}

				// Runs while the old port is still open, so a re-enabled auto integration or a
				// reset debug flag can still reach the old device.
				ClearDeviceParameter();

				flowLayoutPanel1.Controls.Clear();
				foreach (UCStaticChannel staticChannel in listTempChannel)
				{
					staticChannel.Dispose();
				}
				listTempChannel.Clear();

				BelsatorTarget.CloseComPort();
			}

			BelsatorTarget = targets[cbFotemps.SelectedIndex];
			BelsatorCom    = BelsatorTarget.BelsatorCom;
			hardware     = BelsatorTarget.BelsatorHardware;
			release      = BelsatorTarget.BelsatorRelease;

	
			// With this release the switch time uses one decimal place and a range of 0.0 to
			// 2097.1; otherwise whole numbers from 0 to 255.
			if (release.CheckRelease( 3, 1, 204 ))
			{
				numOpt = new NumericOptions( 0.0m, 2097.1m, NumericDepth.Tenth );
			}
			else
			{
				numOpt = new NumericOptions( 0.0m, 255.0m );
			}	

			try
			{
				BelsatorTarget.OpenComPort();
		
				tbSerialNum.Text   = BelsatorTarget.SerialNumber;
				tbFWRelease.Text   = release.FirmwareRelease;
				tbFWLibRel.Text    = release.FirmwareLibraryRelease;

				clrChannelEnabled.Length = BelsatorTarget.ChannelCnt;

				
				btnSetSerialNum.Enabled      = true;
				btnSpecAvgCnt.Enabled        = true;
				btnSpecSmooth.Enabled        = true;
				btnChannelChangeDelay.Enabled = true;
				btnChannelsEnable.Enabled    = true;

				if (hardware.Analog != AnalogType.None && release.CheckRelease( 3, 1, 202 ))
				{
					lblAnalogOut.Enabled = true;
					tbAnalogOut.Enabled  = true;

					// Only Mixed analog hardware gets the edit button; other analog types only
					// show the current form.
					if (hardware.Analog == AnalogType.Mixed)
					{
						btnAnalogOut.Enabled = true;
					}
				}

				if (hardware.Relay == RelayType.Extended)
				{
					pRelayExtended.Enabled        = true;
					// Both relay panels sit at the same position, so only the one matching the
					// hardware stays visible; ClearDeviceParameter makes both visible again for
					// the next device.
					pRelayLogic.Visible           = false;
					clrRelayK3.Length             = BelsatorTarget.ChannelCnt;
					clrRelayK4.Length             = BelsatorTarget.ChannelCnt;
					BtnRelay3Change.Enabled       = true;
					BtnRelay4Change.Enabled       = true;
				}

				if (hardware.Relay == RelayType.Logic)
				{
					pRelayExtended.Visible = false;
					pRelayLogic.Enabled    = true;

					// Example: a 2-channel device enables only K1 and K2; an 8-channel device
					// enables all four.
					for (var i = 0; i < Math.Min( BelsatorTarget.ChannelCnt, 4 ); i++)
					{
						relayButtons[i].Enabled = true;
					}
				}

				if (hardware.Logging)
				{
					lblDate.Enabled        = true;
					lblLogMode.Enabled     = true;
					lblLogInterval.Enabled = true;
					tbDate.Enabled         = true;
					tbLogMode.Enabled      = true;
					tbLogInterval.Enabled  = true;
					btnDateTime.Enabled    = true;
					btnLogMode.Enabled     = true;
				}

				if (hardware.Modbus && (BelsatorTarget.ComType != ComType.USB))
				{
					lblModbus.Enabled   = true;
					tbModbusID.Enabled  = true;
					btnModbus.Enabled   = true;
				}

				     
				if (release.CheckRelease( 3, 1, 600 ))
				{
					cbChannelSync.Visible = true;
				}
				else
				{
					cbChannelSync.Visible = false;
				}
			   
				ReadDeviceParameter();
				
				AddChannelObjects( BelsatorTarget.ChannelCnt );
				ReadAllChannels();
			}
			catch (Exception ex)
			{
				Logger.ShowError( Resources.UnknownError, ex );
			}
		}

		/// <summary>
		/// Resets the general area to its no-device state: values blanked, edit buttons disabled
		/// and optional groups disabled. It also runs while switching devices, and it leaves the
		/// channel controls alone; the callers remove those separately.
		/// </summary>
		private void ClearDeviceParameter()
		{
			tbFWRelease.Text = "";
			tbFWLibRel.Text = "";
			tbSerialNum.Text                   = null;
			btnSetSerialNum.Enabled            = false;
			tbSpecAvgCnt.Text                  = null;
			btnSpecAvgCnt.Enabled              = false;
			tbSpecSmooth.Text                  = null;
			btnSpecSmooth.Enabled              = false;
			tbChannelChangeDelay.Text          = null;
			btnChannelChangeDelay.Enabled      = false;
			btnChannelsEnable.Enabled          = false;

			// If auto integration is off on the device, the user can turn it back on; answering
			// yes goes through the property and writes to the device, since ignoreWriteEvents is
			// false here.
			if (AutoIt == CheckState.Unchecked)
			{
				if( MessageBox.Show("Auto It is ausgeschalten! Wieder einschalten?","Auto Integration",MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					AutoIt = CheckState.Checked;
				}
			}
			// Goes through the property, so when the flag was on, this writes the reset to the
			// device and waits one tick.
			DebugMode = false;

			tbAnalogOut.Text             = null;
			lblAnalogOut.Enabled         = false;
			tbAnalogOut.Enabled          = false;
			btnAnalogOut.Enabled         = false;
			pRelayExtended.Enabled       = false;
			pRelayLogic.Enabled          = false;
			foreach (var rb in relayButtons)
			{
				rb.Enabled = false;
			}
			pRelayExtended.Visible       = true;
			pRelayLogic.Visible          = true;
			lblDate.Enabled              = false;
			lblLogMode.Enabled           = false;
			lblLogInterval.Enabled       = false;
			tbDate.Enabled               = false;
			tbLogMode.Enabled            = false;
			tbLogInterval.Enabled        = false;
			btnDateTime.Enabled          = false;
			btnLogMode.Enabled           = false;
			tbModbusID.Text              = null;
			lblModbus.Enabled            = false;
			tbModbusID.Enabled           = false;
			btnModbus.Enabled            = false;
		}

		/// <summary>
		/// Live polling is cancelled and waited for before the channel controls are removed and the
		/// port closed, so the loop does not read from a closed port. Exceptions from the wait,
		/// including the cancellation itself, are discarded.
		/// </summary>
		private void FormChannelParams_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (BelsatorTarget != null)
			{
				if (cts != null)
				{
					cts.Cancel();
					try
					{
						tempPoller.Wait();
					}
					catch
					{
						// ignore
					}
				}
				ClearDeviceParameter();

				flowLayoutPanel1.Controls.Clear();
				foreach (UCStaticChannel staticChannel in listTempChannel)
				{
					staticChannel.Dispose();
				}
				listTempChannel.Clear();

				BelsatorTarget.CloseComPort();
			}
		}

		/// <summary>
		/// With the OnPropertyChanged update mode, each click is pushed to the property at once,
		/// which triggers the device write.
		/// </summary>
		private void FormChannelParams_Load(object sender, EventArgs e)
		{
			cbIntgrTimeEnable.DataBindings.Add( "CheckState", this, "AutoIt", false, DataSourceUpdateMode.OnPropertyChanged );
			cbDebugMode.DataBindings.Add( "Checked", this, "DebugMode", false, DataSourceUpdateMode.OnPropertyChanged );
		}

		/// <summary>
		/// Reads temperatures, the active mask and integration times in three calls, then applies
		/// index ChannelNumber-1 of each to every channel control. Only exceptions are handled
		/// here; the response states of the three reads are not inspected.
		/// </summary>
		private void ReadAllChannels()
		{
			try
			{
				BelsatorCom.GetAverageTemps( out var temps );
				BelsatorCom.GetActiveChannel( out var channel );
				BelsatorCom.GetIntegrationTimes( out var integrationTimes );

				foreach (var tc in listTempChannel)
				{
					tc.SetTemp( temps[tc.ChannelNumber - 1] );
					tc.Active = channel[tc.ChannelNumber - 1];
					tc.InvalidateChannel( ReadChannelFlag.AllFlags, integrationTimes[tc.ChannelNumber - 1] );
				}
			}
			catch (Exception e)
			{
				Logger.ShowError( Resources.ReadAllChannelsError, e );
			}
		}

		/// <summary>
		/// Runs on a worker thread. Each pass reads temperatures and integration times, reports
		/// them and then waits tickTime milliseconds. Cancellation during the wait throws from
		/// Task.Delay and ends the task as cancelled; cancellation noticed at the loop check ends
		/// it normally.
		/// </summary>
		private async Task ReadTemp(IProgress<ChannelValueCarrier> progress)
		{
			while (!cts.IsCancellationRequested)
			{
				BelsatorCom.GetAverageTemps( out var temps );
				BelsatorCom.GetIntegrationTimes( out var integrationTimes );

				progress.Report( new ChannelValueCarrier( temps, integrationTimes ) );
				await Task.Delay( tickTime, cts.Token );
			}
		}

		/// <summary>
		/// Only the temperature flag is invalidated here, whereas ReadAllChannels refreshes all
		/// flags.
		/// </summary>
		private void ReportTemp(ChannelValueCarrier src)
		{
			if (cts == null || cts.IsCancellationRequested)
			{
				return;
			}

			foreach (var tc in listTempChannel)
			{
				tc.SetTemp( src.TempValues[tc.ChannelNumber - 1] );
				tc.InvalidateChannel( ReadChannelFlag.TempGet,
				                      src.IntTimes[tc.ChannelNumber - 1] );
			}
		}

		private void SetChannelSynchronization(bool value)
		{
			foreach (var tc in listTempChannel)
			{
				tc.Synchronized = value;
			}
		}

		/// <summary>
		/// When any channel control asks for synchronisation, every control, the sender included,
		/// is invalidated with the given flag and an integration time of 0.
		/// </summary>
		private void UCChannel_Synchronization(object sender, ReadChannelFlag e)
		{
			foreach (var tc in listTempChannel)
			{
				tc.InvalidateChannel( e, 0 );
			}
		}

		/// <summary>
		/// Keeps the general LED row in step when a channel control changes the active mask.
		/// </summary>
		private void UCTempChannel_ChannelsChanged(object sender, BitArray e)
		{
			clrChannelEnabled.SetChannelEnabled( e );
		}

		/// <summary>
		/// Returns the state to store: the requested one when writes are suppressed or the device
		/// acknowledged, otherwise Indeterminate. An Indeterminate input falls through the switch
		/// and comes back unchanged without a device write.
		/// </summary>
		private CheckState WriteAutoIt(CheckState value)
		{
			switch (value)
			{
				case CheckState.Unchecked:
					if (ignoreWriteEvents)
					{
						return value;
					}

					var result1 = BelsatorCom.SetAutoIntegration( false );

					if (result1 == RspState.Ack)
					{
					
							return value;
					
					}

					break;
				case CheckState.Checked:
					if (ignoreWriteEvents)
					{
						return value;
					}

					var result2 = BelsatorCom.SetAutoIntegration( true );

					if (result2 == RspState.Ack)
					{
						
							return value;
						
					}

					break;
			}

			return CheckState.Indeterminate;
		}

		/// <summary>
		/// Unlike WriteAutoIt, this logs the request first. The flag goes out as a one-bit array.
		/// On Ack the UI thread waits tickTime before returning; on any other response the opposite
		/// of the request, which is the previous state, is returned.
		/// </summary>
		private bool WriteDebugMode(bool value)
		{
			if (ignoreWriteEvents)
			{
				return value;
			}

			Logger.WriteMessage( DeviceDict.WriteDebugMode( BelsatorTarget.SerialNumber, value ) );
			var result = BelsatorCom.SetDebugFlag( new BitArray( 1, value ) );

			if (result == RspState.Ack)
			{
				Thread.Sleep( tickTime );

				return value;
			}

			return !value;
		}

		#endregion

		#region designer

		/// <summary>
		/// Controls created by InitializeComponent; the handlers above reach them only through
		/// these fields.
		/// </summary>
		private IContainer components;
		private Label lblFotemps;
		private ComboBox cbFotemps;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panelGenerals;
		private TextBox tbFWLibRel;
		private Label lblFWLibRel;
		private TextBox tbFWRelease;
		private Label lblFWRelease;
		private Label lblSerialNum;
		private ImageCheckBox cbIntgrTimeEnable;
		private Button btnSpecSmooth;
		private Button btnSpecAvgCnt;
		private Label lblSpecAvgCnt;
		private Label lblSpecSmooth;
		private Button btnChannelChangeDelay;
		private Label lblChannelChangeDelay;
		private Button btnReloadGeneral;
		private Button btnSetSerialNum;
		private Button btnReloadChannelParams;
		private ImageCheckBox cbDebugMode;
		private Button btnChannelsEnable;
		private Label lblChannels;
		private FlowLayoutPanel flowLayoutPanel1;
		private Button btnStopTempPolling;
		private Button btnStartTempPolling;
		private Button btnModbus;
		private Label lblModbus;
		private Button btnAnalogOut;
		private Button btnLogMode;
		private Button btnDateTime;
		private ReactTextBox tbDate;
		private Label lblDate;
		private Label lblLogInterval;
		private ReactTextBox tbLogInterval;
		private Label lblLogMode;
		private ReactTextBox tbLogMode;
		private ReactTextBox tbAnalogOut;
		private Label lblAnalogOut;
		private ReactTextBox tbChannelChangeDelay;
		private ReactTextBox tbSpecSmooth;
		private ReactTextBox tbSpecAvgCnt;
		private ReactTextBox tbSerialNum;
		private ReactTextBox tbModbusID;
		private ChannelLedRow clrChannelEnabled;
		private Button btnDeviceInfo;
		private CheckBox cbChannelSync;
		private Panel pRelayLogic;
		private UCPictureButton pbLogicalRelay2;
		private UCPictureButton pbLogicalRelay1;
		private UCPictureButton pbLogicalRelay3;
		private UCPictureButton pbLogicalRelay4;
		private Panel pRelayExtended;
		private Button BtnRelay4Change;
		private Button BtnRelay3Change;
		private ChannelLedRow clrRelayK4;
		private ChannelLedRow clrRelayK3;
		private Label lblRelayTargetsK3;
		private Label lblRelayTargetsK4;

		/// <summary>
		/// The fixed 135-pixel top row holds the general area, and the auto-sizing flow panel below
		/// it receives the channel controls, so the form grows with the channel count.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager( typeof( FormStaticChannelList ) );
			lblFotemps             = new Label();
			cbFotemps              = new ComboBox();
			tableLayoutPanel1      = new TableLayoutPanel();
			panelGenerals          = new Panel();
			cbChannelSync          = new CheckBox();
			btnDeviceInfo          = new Button();
			clrChannelEnabled      = new ChannelLedRow();
			tbSerialNum            = new ReactTextBox();
			tbModbusID             = new ReactTextBox();
			tbChannelChangeDelay   = new ReactTextBox();
			tbSpecSmooth           = new ReactTextBox();
			tbSpecAvgCnt           = new ReactTextBox();
			tbAnalogOut            = new ReactTextBox();
			btnLogMode             = new Button();
			btnDateTime            = new Button();
			tbDate                 = new ReactTextBox();
			lblDate                = new Label();
			lblLogInterval         = new Label();
			tbLogInterval          = new ReactTextBox();
			lblLogMode             = new Label();
			tbLogMode              = new ReactTextBox();
			btnModbus              = new Button();
			lblModbus              = new Label();
			btnAnalogOut           = new Button();
			btnStopTempPolling     = new Button();
			btnStartTempPolling    = new Button();
			btnChannelsEnable      = new Button();
			lblChannels            = new Label();
			cbDebugMode            = new ImageCheckBox();
			btnReloadChannelParams = new Button();
			btnSetSerialNum        = new Button();
			btnReloadGeneral       = new Button();
			btnChannelChangeDelay  = new Button();
			lblChannelChangeDelay  = new Label();
			btnSpecSmooth          = new Button();
			btnSpecAvgCnt          = new Button();
			lblSpecAvgCnt          = new Label();
			lblSpecSmooth          = new Label();
			cbIntgrTimeEnable      = new ImageCheckBox();
			tbFWLibRel             = new TextBox();
			lblFWLibRel            = new Label();
			tbFWRelease            = new TextBox();
			lblFWRelease           = new Label();
			lblSerialNum           = new Label();
			lblAnalogOut           = new Label();
			pRelayExtended         = new Panel();
			BtnRelay4Change        = new Button();
			BtnRelay3Change        = new Button();
			clrRelayK4             = new ChannelLedRow();
			clrRelayK3             = new ChannelLedRow();
			lblRelayTargetsK3      = new Label();
			lblRelayTargetsK4      = new Label();
			pRelayLogic            = new Panel();
			pbLogicalRelay2        = new UCPictureButton();
			pbLogicalRelay1        = new UCPictureButton();
			pbLogicalRelay3        = new UCPictureButton();
			pbLogicalRelay4        = new UCPictureButton();
			flowLayoutPanel1       = new FlowLayoutPanel();
			tableLayoutPanel1.SuspendLayout();
			panelGenerals.SuspendLayout();
			pRelayExtended.SuspendLayout();
			pRelayLogic.SuspendLayout();
			SuspendLayout();
			// 
			// lblFotemps
			// 
			lblFotemps.AutoSize = true;
			lblFotemps.Font     = new Font( "Microsoft Sans Serif", 9.25f );
			lblFotemps.Location = new Point( 3, 15 );
			lblFotemps.Name     = "lblFotemps";
			lblFotemps.Size     = new Size( 54, 16 );
			lblFotemps.TabIndex = 38;
			lblFotemps.Text     = "GERÄT";
			// 
			// cbFotemps
			// 
			cbFotemps.DropDownStyle         =  ComboBoxStyle.DropDownList;
			cbFotemps.Font                  =  new Font( "Microsoft Sans Serif", 9.25f );
			cbFotemps.ForeColor             =  SystemColors.WindowText;
			cbFotemps.FormattingEnabled     =  true;
			cbFotemps.Location              =  new Point( 58, 12 );
			cbFotemps.Name                  =  "cbFotemps";
			cbFotemps.Size                  =  new Size( 326, 23 );
			cbFotemps.TabIndex              =  39;
			cbFotemps.SelectedIndexChanged  += CbFotemps_SelectedIndexChanged;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.AutoSize    = true;
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100f ) );
			tableLayoutPanel1.Controls.Add( panelGenerals,    0, 0 );
			tableLayoutPanel1.Controls.Add( flowLayoutPanel1, 0, 1 );
			tableLayoutPanel1.Dock     = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point( 0, 0 );
			tableLayoutPanel1.Name     = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 135f ) );
			tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent,  100f ) );
			tableLayoutPanel1.Size     = new Size( 814, 142 );
			tableLayoutPanel1.TabIndex = 41;
			// 
			// panelGenerals
			// 
			panelGenerals.Controls.Add( pRelayLogic );
			panelGenerals.Controls.Add( cbChannelSync );
			panelGenerals.Controls.Add( btnDeviceInfo );
			panelGenerals.Controls.Add( clrChannelEnabled );
			panelGenerals.Controls.Add( tbSerialNum );
			panelGenerals.Controls.Add( tbModbusID );
			panelGenerals.Controls.Add( tbChannelChangeDelay );
			panelGenerals.Controls.Add( tbSpecSmooth );
			panelGenerals.Controls.Add( tbSpecAvgCnt );
			panelGenerals.Controls.Add( tbAnalogOut );
			panelGenerals.Controls.Add( btnLogMode );
			panelGenerals.Controls.Add( btnDateTime );
			panelGenerals.Controls.Add( tbDate );
			panelGenerals.Controls.Add( lblDate );
			panelGenerals.Controls.Add( lblLogInterval );
			panelGenerals.Controls.Add( tbLogInterval );
			panelGenerals.Controls.Add( lblLogMode );
			panelGenerals.Controls.Add( tbLogMode );
			panelGenerals.Controls.Add( btnModbus );
			panelGenerals.Controls.Add( lblModbus );
			panelGenerals.Controls.Add( btnAnalogOut );
			panelGenerals.Controls.Add( btnStopTempPolling );
			panelGenerals.Controls.Add( btnStartTempPolling );
			panelGenerals.Controls.Add( btnChannelsEnable );
			panelGenerals.Controls.Add( lblChannels );
			panelGenerals.Controls.Add( cbDebugMode );
			panelGenerals.Controls.Add( btnReloadChannelParams );
			panelGenerals.Controls.Add( btnSetSerialNum );
			panelGenerals.Controls.Add( btnReloadGeneral );
			panelGenerals.Controls.Add( btnChannelChangeDelay );
			panelGenerals.Controls.Add( lblChannelChangeDelay );
			panelGenerals.Controls.Add( btnSpecSmooth );
			panelGenerals.Controls.Add( btnSpecAvgCnt );
			panelGenerals.Controls.Add( lblSpecAvgCnt );
			panelGenerals.Controls.Add( lblSpecSmooth );
			panelGenerals.Controls.Add( cbIntgrTimeEnable );
			panelGenerals.Controls.Add( tbFWLibRel );
			panelGenerals.Controls.Add( lblFWLibRel );
			panelGenerals.Controls.Add( tbFWRelease );
			panelGenerals.Controls.Add( lblFWRelease );
			panelGenerals.Controls.Add( lblSerialNum );
			panelGenerals.Controls.Add( cbFotemps );
			panelGenerals.Controls.Add( lblFotemps );
			panelGenerals.Controls.Add( lblAnalogOut );
			panelGenerals.Controls.Add( pRelayExtended );
			panelGenerals.Dock     = DockStyle.Fill;
			panelGenerals.Location = new Point( 3, 3 );
			panelGenerals.Name     = "panelGenerals";
			panelGenerals.Size     = new Size( 808, 129 );
			panelGenerals.TabIndex = 42;
			// 
			// cbChannelSync
			// 
			cbChannelSync.Appearance                =  Appearance.Button;
			cbChannelSync.BackgroundImage           =  Resources.unlink_medium;
			cbChannelSync.BackgroundImageLayout     =  ImageLayout.Stretch;
			cbChannelSync.FlatAppearance.BorderSize =  0;
			cbChannelSync.FlatStyle                 =  FlatStyle.Flat;
			cbChannelSync.Location                  =  new Point( 419, 16 );
			cbChannelSync.Name                      =  "cbChannelSync";
			cbChannelSync.Size                      =  new Size( 16, 16 );
			cbChannelSync.TabIndex                  =  121;
			cbChannelSync.UseVisualStyleBackColor   =  true;
			cbChannelSync.CheckedChanged            += CbChannelSync_CheckedChanged;
			// 
			// btnDeviceInfo
			// 
			btnDeviceInfo.BackgroundImage         =  Resources.info_medium;
			btnDeviceInfo.BackgroundImageLayout   =  ImageLayout.Zoom;
			btnDeviceInfo.Location                =  new Point( 125, 72 );
			btnDeviceInfo.Margin                  =  new Padding( 0 );
			btnDeviceInfo.Name                    =  "btnDeviceInfo";
			btnDeviceInfo.Size                    =  new Size( 20, 20 );
			btnDeviceInfo.TabIndex                =  119;
			btnDeviceInfo.UseVisualStyleBackColor =  true;
			btnDeviceInfo.Click                   += BtnDeviceInfo_Click;
			// 
			// clrChannelEnabled
			// 
			clrChannelEnabled.BorderStyle = BorderStyle.FixedSingle;
			clrChannelEnabled.EnableClick = false;
			clrChannelEnabled.Length      = 4;
			clrChannelEnabled.Location    = new Point( 515, 13 );
			clrChannelEnabled.Name        = "clrChannelEnabled";
			clrChannelEnabled.Size        = new Size( 60, 20 );
			clrChannelEnabled.TabIndex    = 118;
			// 
			// tbSerialNum
			// 
			tbSerialNum.BorderStyle = BorderStyle.FixedSingle;
			tbSerialNum.Location    = new Point( 58, 46 );
			tbSerialNum.Name        = "tbSerialNum";
			tbSerialNum.Placeholder = "---";
			tbSerialNum.ReadOnly    = true;
			tbSerialNum.Size        = new Size( 65, 20 );
			tbSerialNum.TabIndex    = 115;
			tbSerialNum.TabStop     = false;
			// 
			// tbModbusID
			// 
			tbModbusID.BorderStyle = BorderStyle.FixedSingle;
			tbModbusID.Enabled     = false;
			tbModbusID.Location    = new Point( 549, 46 );
			tbModbusID.Name        = "tbModbusID";
			tbModbusID.Placeholder = "---";
			tbModbusID.ReadOnly    = true;
			tbModbusID.Size        = new Size( 65, 20 );
			tbModbusID.TabIndex    = 114;
			tbModbusID.TabStop     = false;
			// 
			// tbChannelChangeDelay
			// 
			tbChannelChangeDelay.BorderStyle = BorderStyle.FixedSingle;
			tbChannelChangeDelay.Location    = new Point( 226, 97 );
			tbChannelChangeDelay.Name        = "tbChannelChangeDelay";
			tbChannelChangeDelay.Placeholder = "---";
			tbChannelChangeDelay.ReadOnly    = true;
			tbChannelChangeDelay.Size        = new Size( 65, 20 );
			tbChannelChangeDelay.TabIndex    = 113;
			tbChannelChangeDelay.TabStop     = false;
			// 
			// tbSpecSmooth
			// 
			tbSpecSmooth.BorderStyle = BorderStyle.FixedSingle;
			tbSpecSmooth.Location    = new Point( 226, 72 );
			tbSpecSmooth.Name        = "tbSpecSmooth";
			tbSpecSmooth.Placeholder = "---";
			tbSpecSmooth.ReadOnly    = true;
			tbSpecSmooth.Size        = new Size( 65, 20 );
			tbSpecSmooth.TabIndex    = 112;
			tbSpecSmooth.TabStop     = false;
			// 
			// tbSpecAvgCnt
			// 
			tbSpecAvgCnt.BorderStyle = BorderStyle.FixedSingle;
			tbSpecAvgCnt.Location    = new Point( 226, 46 );
			tbSpecAvgCnt.Name        = "tbSpecAvgCnt";
			tbSpecAvgCnt.Placeholder = "---";
			tbSpecAvgCnt.ReadOnly    = true;
			tbSpecAvgCnt.Size        = new Size( 65, 20 );
			tbSpecAvgCnt.TabIndex    = 111;
			tbSpecAvgCnt.TabStop     = false;
			// 
			// tbAnalogOut
			// 
			tbAnalogOut.BorderStyle = BorderStyle.FixedSingle;
			tbAnalogOut.Enabled     = false;
			tbAnalogOut.Location    = new Point( 387, 46 );
			tbAnalogOut.Name        = "tbAnalogOut";
			tbAnalogOut.Placeholder = "---";
			tbAnalogOut.ReadOnly    = true;
			tbAnalogOut.Size        = new Size( 66, 20 );
			tbAnalogOut.TabIndex    = 109;
			tbAnalogOut.TabStop     = false;
			// 
			// btnLogMode
			// 
			btnLogMode.BackgroundImage         =  (Image)resources.GetObject( "btnLogMode.BackgroundImage" );
			btnLogMode.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnLogMode.Enabled                 =  false;
			btnLogMode.Location                =  new Point( 785, 73 );
			btnLogMode.Name                    =  "btnLogMode";
			btnLogMode.Size                    =  new Size( 20, 20 );
			btnLogMode.TabIndex                =  108;
			btnLogMode.UseVisualStyleBackColor =  true;
			btnLogMode.Click                   += BtnLogMode_Click;
			// 
			// btnDateTime
			// 
			btnDateTime.BackgroundImage         =  (Image)resources.GetObject( "btnDateTime.BackgroundImage" );
			btnDateTime.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnDateTime.Enabled                 =  false;
			btnDateTime.Location                =  new Point( 785, 47 );
			btnDateTime.Name                    =  "btnDateTime";
			btnDateTime.Size                    =  new Size( 20, 20 );
			btnDateTime.TabIndex                =  107;
			btnDateTime.UseVisualStyleBackColor =  true;
			btnDateTime.Click                   += BtnDateTime_Click;
			// 
			// tbDate
			// 
			tbDate.BorderStyle = BorderStyle.FixedSingle;
			tbDate.Enabled     = false;
			tbDate.Location    = new Point( 668, 47 );
			tbDate.Name        = "tbDate";
			tbDate.Placeholder = "---";
			tbDate.ReadOnly    = true;
			tbDate.Size        = new Size( 114, 20 );
			tbDate.TabIndex    = 106;
			tbDate.TabStop     = false;
			// 
			// lblDate
			// 
			lblDate.Enabled   = false;
			lblDate.ImeMode   = ImeMode.NoControl;
			lblDate.Location  = new Point( 646, 47 );
			lblDate.Name      = "lblDate";
			lblDate.Size      = new Size( 65, 20 );
			lblDate.TabIndex  = 105;
			lblDate.Text      = "Dat";
			lblDate.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblLogInterval
			// 
			lblLogInterval.AutoSize  = true;
			lblLogInterval.Enabled   = false;
			lblLogInterval.ImeMode   = ImeMode.NoControl;
			lblLogInterval.Location  = new Point( 646, 100 );
			lblLogInterval.Name      = "lblLogInterval";
			lblLogInterval.Size      = new Size( 44, 13 );
			lblLogInterval.TabIndex  = 103;
			lblLogInterval.Text      = "Intervall";
			lblLogInterval.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbLogInterval
			// 
			tbLogInterval.BorderStyle = BorderStyle.FixedSingle;
			tbLogInterval.Enabled     = false;
			tbLogInterval.Location    = new Point( 712, 99 );
			tbLogInterval.Name        = "tbLogInterval";
			tbLogInterval.Placeholder = "---";
			tbLogInterval.ReadOnly    = true;
			tbLogInterval.Size        = new Size( 70, 20 );
			tbLogInterval.TabIndex    = 104;
			tbLogInterval.TabStop     = false;
			// 
			// lblLogMode
			// 
			lblLogMode.AutoSize  = true;
			lblLogMode.Enabled   = false;
			lblLogMode.ImeMode   = ImeMode.NoControl;
			lblLogMode.Location  = new Point( 646, 75 );
			lblLogMode.Name      = "lblLogMode";
			lblLogMode.Size      = new Size( 39, 13 );
			lblLogMode.TabIndex  = 101;
			lblLogMode.Text      = "Modus";
			lblLogMode.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbLogMode
			// 
			tbLogMode.BorderStyle = BorderStyle.FixedSingle;
			tbLogMode.Enabled     = false;
			tbLogMode.Location    = new Point( 712, 73 );
			tbLogMode.Name        = "tbLogMode";
			tbLogMode.Placeholder = "---";
			tbLogMode.ReadOnly    = true;
			tbLogMode.Size        = new Size( 70, 20 );
			tbLogMode.TabIndex    = 102;
			tbLogMode.TabStop     = false;
			// 
			// btnModbus
			// 
			btnModbus.BackgroundImage         =  (Image)resources.GetObject( "btnModbus.BackgroundImage" );
			btnModbus.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnModbus.Enabled                 =  false;
			btnModbus.Location                =  new Point( 618, 46 );
			btnModbus.Name                    =  "btnModbus";
			btnModbus.Size                    =  new Size( 20, 20 );
			btnModbus.TabIndex                =  87;
			btnModbus.UseVisualStyleBackColor =  true;
			btnModbus.Click                   += BtnModbus_Click;
			// 
			// lblModbus
			// 
			lblModbus.AutoSize = true;
			lblModbus.Enabled  = false;
			lblModbus.Location = new Point( 484, 49 );
			lblModbus.Name     = "lblModbus";
			lblModbus.Size     = new Size( 59, 13 );
			lblModbus.TabIndex = 85;
			lblModbus.Text     = "Modbus-ID";
			// 
			// btnAnalogOut
			// 
			btnAnalogOut.BackgroundImage         =  (Image)resources.GetObject( "btnAnalogOut.BackgroundImage" );
			btnAnalogOut.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnAnalogOut.Enabled                 =  false;
			btnAnalogOut.Location                =  new Point( 458, 46 );
			btnAnalogOut.Name                    =  "btnAnalogOut";
			btnAnalogOut.Size                    =  new Size( 20, 20 );
			btnAnalogOut.TabIndex                =  84;
			btnAnalogOut.UseVisualStyleBackColor =  true;
			btnAnalogOut.Click                   += BtnAnalogOut_Click;
			// 
			// btnStopTempPolling
			// 
			btnStopTempPolling.Enabled                 =  false;
			btnStopTempPolling.Location                =  new Point( 666, 11 );
			btnStopTempPolling.Name                    =  "btnStopTempPolling";
			btnStopTempPolling.Size                    =  new Size( 42, 25 );
			btnStopTempPolling.TabIndex                =  82;
			btnStopTempPolling.Text                    =  "Stop";
			btnStopTempPolling.UseVisualStyleBackColor =  true;
			btnStopTempPolling.Click                   += BtnStopTempPolling_Click;
			// 
			// btnStartTempPolling
			// 
			btnStartTempPolling.Location                =  new Point( 618, 11 );
			btnStartTempPolling.Name                    =  "btnStartTempPolling";
			btnStartTempPolling.Size                    =  new Size( 42, 25 );
			btnStartTempPolling.TabIndex                =  81;
			btnStartTempPolling.Text                    =  "Live";
			btnStartTempPolling.UseVisualStyleBackColor =  true;
			btnStartTempPolling.Click                   += BtnStartTempPolling_Click;
			// 
			// btnChannelsEnable
			// 
			btnChannelsEnable.BackgroundImage         =  Resources.schreiben;
			btnChannelsEnable.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnChannelsEnable.Enabled                 =  false;
			btnChannelsEnable.Location                =  new Point( 581, 14 );
			btnChannelsEnable.Name                    =  "btnChannelsEnable";
			btnChannelsEnable.Size                    =  new Size( 20, 20 );
			btnChannelsEnable.TabIndex                =  67;
			btnChannelsEnable.UseVisualStyleBackColor =  true;
			btnChannelsEnable.Click                   += BtnChannelsEnable_Click;
			// 
			// lblChannels
			// 
			lblChannels.AutoSize = true;
			lblChannels.Location = new Point( 441, 18 );
			lblChannels.Name     = "lblChannels";
			lblChannels.Size     = new Size( 40, 13 );
			lblChannels.TabIndex = 66;
			lblChannels.Text     = "Kanäle";
			// 
			// cbDebugMode
			// 
			cbDebugMode.ImageChecked            = (Image)resources.GetObject( "cbDebugMode.ImageChecked" );
			cbDebugMode.ImageUnchecked          = (Image)resources.GetObject( "cbDebugMode.ImageUnchecked" );
			cbDebugMode.Location                = new Point( 484, 98 );
			cbDebugMode.Name                    = "cbDebugMode";
			cbDebugMode.Padding                 = new Padding( 0, 0, 22, 0 );
			cbDebugMode.RightToLeft             = RightToLeft.Yes;
			cbDebugMode.Size                    = new Size( 151, 20 );
			cbDebugMode.TabIndex                = 64;
			cbDebugMode.Text                    = "Debug Modus";
			cbDebugMode.TextAlign               = ContentAlignment.MiddleRight;
			cbDebugMode.UseVisualStyleBackColor = true;
			// 
			// btnReloadChannelParams
			// 
			btnReloadChannelParams.BackgroundImage         =  Resources.aktualisierung_small;
			btnReloadChannelParams.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnReloadChannelParams.Location                =  new Point( 487, 13 );
			btnReloadChannelParams.Name                    =  "btnReloadChannelParams";
			btnReloadChannelParams.Size                    =  new Size( 22, 22 );
			btnReloadChannelParams.TabIndex                =  63;
			btnReloadChannelParams.UseVisualStyleBackColor =  true;
			btnReloadChannelParams.Click                   += BtnReloadChannelParams_Click;
			// 
			// btnSetSerialNum
			// 
			btnSetSerialNum.BackgroundImage         =  (Image)resources.GetObject( "btnSetSerialNum.BackgroundImage" );
			btnSetSerialNum.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnSetSerialNum.Enabled                 =  false;
			btnSetSerialNum.Location                =  new Point( 125, 46 );
			btnSetSerialNum.Name                    =  "btnSetSerialNum";
			btnSetSerialNum.Size                    =  new Size( 20, 20 );
			btnSetSerialNum.TabIndex                =  62;
			btnSetSerialNum.UseVisualStyleBackColor =  true;
			btnSetSerialNum.Click                   += BtnSetSerialNum_Click;
			// 
			// btnReloadGeneral
			// 
			btnReloadGeneral.BackgroundImage         =  Resources.aktualisierung_small;
			btnReloadGeneral.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnReloadGeneral.Location                =  new Point( 389, 13 );
			btnReloadGeneral.Name                    =  "btnReloadGeneral";
			btnReloadGeneral.Size                    =  new Size( 22, 22 );
			btnReloadGeneral.TabIndex                =  58;
			btnReloadGeneral.UseVisualStyleBackColor =  true;
			btnReloadGeneral.Click                   += BtnReloadGeneral_Click;
			// 
			// btnChannelChangeDelay
			// 
			btnChannelChangeDelay.BackgroundImage         =  (Image)resources.GetObject( "btnChannelChangeDelay.BackgroundImage" );
			btnChannelChangeDelay.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnChannelChangeDelay.Enabled                 =  false;
			btnChannelChangeDelay.Location                =  new Point( 293, 97 );
			btnChannelChangeDelay.Name                    =  "btnChannelChangeDelay";
			btnChannelChangeDelay.Size                    =  new Size( 20, 20 );
			btnChannelChangeDelay.TabIndex                =  57;
			btnChannelChangeDelay.UseVisualStyleBackColor =  true;
			btnChannelChangeDelay.Click                   += BtnChannelChangeDelay_Click;
			// 
			// lblChannelChangeDelay
			// 
			lblChannelChangeDelay.AutoSize = true;
			lblChannelChangeDelay.Location = new Point( 151, 100 );
			lblChannelChangeDelay.Name     = "lblChannelChangeDelay";
			lblChannelChangeDelay.Size     = new Size( 67, 13 );
			lblChannelChangeDelay.TabIndex = 55;
			lblChannelChangeDelay.Text     = "Umschaltzeit";
			// 
			// btnSpecSmooth
			// 
			btnSpecSmooth.BackgroundImage         =  (Image)resources.GetObject( "btnSpecSmooth.BackgroundImage" );
			btnSpecSmooth.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnSpecSmooth.Enabled                 =  false;
			btnSpecSmooth.Location                =  new Point( 293, 72 );
			btnSpecSmooth.Name                    =  "btnSpecSmooth";
			btnSpecSmooth.Size                    =  new Size( 20, 20 );
			btnSpecSmooth.TabIndex                =  54;
			btnSpecSmooth.UseVisualStyleBackColor =  true;
			btnSpecSmooth.Click                   += BtnSpecSmooth_Click;
			// 
			// btnSpecAvgCnt
			// 
			btnSpecAvgCnt.BackgroundImage         =  (Image)resources.GetObject( "btnSpecAvgCnt.BackgroundImage" );
			btnSpecAvgCnt.BackgroundImageLayout   =  ImageLayout.Stretch;
			btnSpecAvgCnt.Enabled                 =  false;
			btnSpecAvgCnt.Location                =  new Point( 293, 46 );
			btnSpecAvgCnt.Name                    =  "btnSpecAvgCnt";
			btnSpecAvgCnt.Size                    =  new Size( 20, 20 );
			btnSpecAvgCnt.TabIndex                =  53;
			btnSpecAvgCnt.UseVisualStyleBackColor =  true;
			btnSpecAvgCnt.Click                   += BtnSpecAvgCnt_Click;
			// 
			// lblSpecAvgCnt
			// 
			lblSpecAvgCnt.AutoSize = true;
			lblSpecAvgCnt.Location = new Point( 151, 50 );
			lblSpecAvgCnt.Name     = "lblSpecAvgCnt";
			lblSpecAvgCnt.Size     = new Size( 69, 13 );
			lblSpecAvgCnt.TabIndex = 49;
			lblSpecAvgCnt.Text     = "Mittelung Spt";
			// 
			// lblSpecSmooth
			// 
			lblSpecSmooth.AutoSize = true;
			lblSpecSmooth.Location = new Point( 151, 75 );
			lblSpecSmooth.Name     = "lblSpecSmooth";
			lblSpecSmooth.Size     = new Size( 66, 13 );
			lblSpecSmooth.TabIndex = 50;
			lblSpecSmooth.Text     = "Glättung Spt";
			// 
			// cbIntgrTimeEnable
			// 
			cbIntgrTimeEnable.ImageChecked            = (Image)resources.GetObject( "cbIntgrTimeEnable.ImageChecked" );
			cbIntgrTimeEnable.ImageUnchecked          = (Image)resources.GetObject( "cbIntgrTimeEnable.ImageUnchecked" );
			cbIntgrTimeEnable.Location                = new Point( 484, 73 );
			cbIntgrTimeEnable.Name                    = "cbIntgrTimeEnable";
			cbIntgrTimeEnable.Padding                 = new Padding( 0, 0, 22, 0 );
			cbIntgrTimeEnable.RightToLeft             = RightToLeft.Yes;
			cbIntgrTimeEnable.Size                    = new Size( 151, 20 );
			cbIntgrTimeEnable.TabIndex                = 48;
			cbIntgrTimeEnable.Text                    = "aut. Integrationszeit";
			cbIntgrTimeEnable.TextAlign               = ContentAlignment.MiddleRight;
			cbIntgrTimeEnable.UseVisualStyleBackColor = true;
			// 
			// tbFWLibRel
			// 
			tbFWLibRel.Location = new Point( 58, 97 );
			tbFWLibRel.Name     = "tbFWLibRel";
			tbFWLibRel.ReadOnly = true;
			tbFWLibRel.Size     = new Size( 65, 20 );
			tbFWLibRel.TabIndex = 46;
			// 
			// lblFWLibRel
			// 
			lblFWLibRel.AutoSize = true;
			lblFWLibRel.Location = new Point( 5, 100 );
			lblFWLibRel.Name     = "lblFWLibRel";
			lblFWLibRel.Size     = new Size( 38, 13 );
			lblFWLibRel.TabIndex = 45;
			lblFWLibRel.Text     = "Library";
			// 
			// tbFWRelease
			// 
			tbFWRelease.Location = new Point( 58, 72 );
			tbFWRelease.Name     = "tbFWRelease";
			tbFWRelease.ReadOnly = true;
			tbFWRelease.Size     = new Size( 65, 20 );
			tbFWRelease.TabIndex = 44;
			// 
			// lblFWRelease
			// 
			lblFWRelease.AutoSize = true;
			lblFWRelease.Location = new Point( 5, 75 );
			lblFWRelease.Name     = "lblFWRelease";
			lblFWRelease.Size     = new Size( 49, 13 );
			lblFWRelease.TabIndex = 43;
			lblFWRelease.Text     = "Firmware";
			// 
			// lblSerialNum
			// 
			lblSerialNum.AutoSize = true;
			lblSerialNum.Location = new Point( 5, 50 );
			lblSerialNum.Name     = "lblSerialNum";
			lblSerialNum.Size     = new Size( 47, 13 );
			lblSerialNum.TabIndex = 41;
			lblSerialNum.Text     = "Serial Nr";
			// 
			// lblAnalogOut
			// 
			lblAnalogOut.Enabled   = false;
			lblAnalogOut.ImeMode   = ImeMode.NoControl;
			lblAnalogOut.Location  = new Point( 319, 46 );
			lblAnalogOut.Name      = "lblAnalogOut";
			lblAnalogOut.Size      = new Size( 65, 20 );
			lblAnalogOut.TabIndex  = 110;
			lblAnalogOut.Text      = "Analog Out";
			lblAnalogOut.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// pRelayExtended
			// 
			pRelayExtended.Controls.Add( BtnRelay4Change );
			pRelayExtended.Controls.Add( BtnRelay3Change );
			pRelayExtended.Controls.Add( clrRelayK4 );
			pRelayExtended.Controls.Add( clrRelayK3 );
			pRelayExtended.Controls.Add( lblRelayTargetsK3 );
			pRelayExtended.Controls.Add( lblRelayTargetsK4 );
			pRelayExtended.Enabled  = false;
			pRelayExtended.Location = new Point( 314, 69 );
			pRelayExtended.Name     = "pRelayExtended";
			pRelayExtended.Size     = new Size( 165, 51 );
			pRelayExtended.TabIndex = 123;
			// 
			// BtnRelay4Change
			// 
			BtnRelay4Change.BackgroundImage         = (Image)resources.GetObject( "BtnRelay4Change.BackgroundImage" );
			BtnRelay4Change.BackgroundImageLayout   = ImageLayout.Stretch;
			BtnRelay4Change.Enabled                 = false;
			BtnRelay4Change.Location                = new Point( 144, 29 );
			BtnRelay4Change.Name                    = "BtnRelay4Change";
			BtnRelay4Change.Size                    = new Size( 20, 20 );
			BtnRelay4Change.TabIndex                = 121;
			BtnRelay4Change.UseVisualStyleBackColor = true;
			BtnRelay4Change.Click                   += BtnRelay4Change_Click;
			// 
			// BtnRelay3Change
			// 
			BtnRelay3Change.BackgroundImage         = (Image)resources.GetObject( "BtnRelay3Change.BackgroundImage" );
			BtnRelay3Change.BackgroundImageLayout   = ImageLayout.Stretch;
			BtnRelay3Change.Enabled                 = false;
			BtnRelay3Change.Location                = new Point( 144, 3 );
			BtnRelay3Change.Name                    = "BtnRelay3Change";
			BtnRelay3Change.Size                    = new Size( 20, 20 );
			BtnRelay3Change.TabIndex                = 120;
			BtnRelay3Change.UseVisualStyleBackColor = true;
			BtnRelay3Change.Click                   += BtnRelay3Change_Click;
			// 
			// clrRelayK4
			// 
			clrRelayK4.BorderStyle = BorderStyle.FixedSingle;
			clrRelayK4.EnableClick = false;
			clrRelayK4.Enabled     = false;
			clrRelayK4.Length      = 4;
			clrRelayK4.Location    = new Point( 73, 29 );
			clrRelayK4.Name        = "clrRelayK4";
			clrRelayK4.Size        = new Size( 66, 20 );
			clrRelayK4.TabIndex    = 119;
			// 
			// clrRelayK3
			// 
			clrRelayK3.BorderStyle = BorderStyle.FixedSingle;
			clrRelayK3.EnableClick = false;
			clrRelayK3.Enabled     = false;
			clrRelayK3.Length      = 4;
			clrRelayK3.Location    = new Point( 73, 3 );
			clrRelayK3.Name        = "clrRelayK3";
			clrRelayK3.Size        = new Size( 66, 20 );
			clrRelayK3.TabIndex    = 118;
			// 
			// lblRelayTargetsK3
			// 
			lblRelayTargetsK3.ImeMode   = ImeMode.NoControl;
			lblRelayTargetsK3.Location  = new Point( 4, 3 );
			lblRelayTargetsK3.Name      = "lblRelayTargetsK3";
			lblRelayTargetsK3.Size      = new Size( 65, 20 );
			lblRelayTargetsK3.TabIndex  = 80;
			lblRelayTargetsK3.Text      = "Relay K3";
			lblRelayTargetsK3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblRelayTargetsK4
			// 
			lblRelayTargetsK4.ImeMode   = ImeMode.NoControl;
			lblRelayTargetsK4.Location  = new Point( 4, 29 );
			lblRelayTargetsK4.Name      = "lblRelayTargetsK4";
			lblRelayTargetsK4.Size      = new Size( 65, 20 );
			lblRelayTargetsK4.TabIndex  = 82;
			lblRelayTargetsK4.Text      = "Relay K4";
			lblRelayTargetsK4.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// pRelayLogic
			// 
			pRelayLogic.Controls.Add( pbLogicalRelay2 );
			pRelayLogic.Controls.Add( pbLogicalRelay1 );
			pRelayLogic.Controls.Add( pbLogicalRelay3 );
			pRelayLogic.Controls.Add( pbLogicalRelay4 );
			pRelayLogic.Enabled  = false;
			pRelayLogic.Location = new Point( 314, 69 );
			pRelayLogic.Name     = "pRelayLogic";
			pRelayLogic.Size     = new Size( 165, 51 );
			pRelayLogic.TabIndex = 122;
			// 
			// pbLogicalRelay2
			// 
			pbLogicalRelay2.BackgroundImageLayout = ImageLayout.Stretch;
			pbLogicalRelay2.ButtonTag             = "2";
			pbLogicalRelay2.DisabledImage         = Resources.schreiben_disabled;
			pbLogicalRelay2.Enabled               = false;
			pbLogicalRelay2.Image                 = Resources.schreiben;
			pbLogicalRelay2.LabelText             = "Relais K2";
			pbLogicalRelay2.Location              = new Point( 89, 3 );
			pbLogicalRelay2.Name                  = "pbLogicalRelay2";
			pbLogicalRelay2.Size                  = new Size( 75, 20 );
			pbLogicalRelay2.TabIndex              = 90;
			// 
			// pbLogicalRelay1
			// 
			pbLogicalRelay1.BackgroundImageLayout = ImageLayout.Stretch;
			pbLogicalRelay1.ButtonTag             = "1";
			pbLogicalRelay1.DisabledImage         = Resources.schreiben_disabled;
			pbLogicalRelay1.Enabled               = false;
			pbLogicalRelay1.Image                 = Resources.schreiben;
			pbLogicalRelay1.LabelText             = "Relais K1";
			pbLogicalRelay1.Location              = new Point( 4, 3 );
			pbLogicalRelay1.Name                  = "pbLogicalRelay1";
			pbLogicalRelay1.Size                  = new Size( 75, 20 );
			pbLogicalRelay1.TabIndex              = 89;
			// 
			// pbLogicalRelay3
			// 
			pbLogicalRelay3.BackgroundImageLayout = ImageLayout.Stretch;
			pbLogicalRelay3.ButtonTag             = "3";
			pbLogicalRelay3.DisabledImage         = Resources.schreiben_disabled;
			pbLogicalRelay3.Enabled               = false;
			pbLogicalRelay3.Image                 = Resources.schreiben;
			pbLogicalRelay3.LabelText             = "Relais K3";
			pbLogicalRelay3.Location              = new Point( 4, 29 );
			pbLogicalRelay3.Name                  = "pbLogicalRelay3";
			pbLogicalRelay3.Size                  = new Size( 75, 20 );
			pbLogicalRelay3.TabIndex              = 88;
			// 
			// pbLogicalRelay4
			// 
			pbLogicalRelay4.BackgroundImageLayout = ImageLayout.Stretch;
			pbLogicalRelay4.ButtonTag             = "4";
			pbLogicalRelay4.DisabledImage         = Resources.schreiben_disabled;
			pbLogicalRelay4.Enabled               = false;
			pbLogicalRelay4.Image                 = Resources.schreiben;
			pbLogicalRelay4.LabelText             = "Relais K4";
			pbLogicalRelay4.Location              = new Point( 89, 29 );
			pbLogicalRelay4.Name                  = "pbLogicalRelay4";
			pbLogicalRelay4.Size                  = new Size( 75, 20 );
			pbLogicalRelay4.TabIndex              = 87;
			// 
			// flowLayoutPanel1
			// 
			flowLayoutPanel1.AutoSize      = true;
			flowLayoutPanel1.AutoSizeMode  = AutoSizeMode.GrowAndShrink;
			flowLayoutPanel1.Dock          = DockStyle.Fill;
			flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
			flowLayoutPanel1.Location      = new Point( 3, 138 );
			flowLayoutPanel1.Name          = "flowLayoutPanel1";
			flowLayoutPanel1.Size          = new Size( 808, 1 );
			flowLayoutPanel1.TabIndex      = 43;
			flowLayoutPanel1.WrapContents  = false;
			// 
			// FormStaticChannelList
			// 
			AutoScaleDimensions = new SizeF( 6f, 13f );
			AutoScaleMode       = AutoScaleMode.Font;
			AutoSize            = true;
			this.AutoSizeMode   = AutoSizeMode.GrowAndShrink;
			ClientSize          = new Size( 814, 142 );
			Controls.Add( tableLayoutPanel1 );
			FormBorderStyle =  FormBorderStyle.FixedSingle;
			Icon            =  (Icon)resources.GetObject( "$this.Icon" );
			MaximizeBox     =  false;
			MinimizeBox     =  false;
			Name            =  "FormStaticChannelList";
			Text            =  "Einstellungen";
			FormClosing     += FormChannelParams_FormClosing;
			Load            += FormChannelParams_Load;
			tableLayoutPanel1.ResumeLayout( false );
			tableLayoutPanel1.PerformLayout();
			panelGenerals.ResumeLayout( false );
			panelGenerals.PerformLayout();
			pRelayExtended.ResumeLayout( false );
			pRelayLogic.ResumeLayout( false );
			ResumeLayout( false );
			PerformLayout();
		}

		#endregion
	}
}
