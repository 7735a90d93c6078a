/*
 * Scans one serial port for devices on a BackgroundWorker and walks bus addresses through the
 * IBelsatorComFinder that a derived class supplies. At each address it asks for the model name. An
 * answer means a device: its serial number, releases, hardware options and channel count are read
 * into a BelsatorItem and raised through DeviceFound. Every address tried is marked in this port's
 * bit array in the static TotalPaths, and the static PathsChanged event reports progress across
 * all ports. The scan ends when the finder cannot advance, a device answers at address 0, or
 * StopPortScan is called; PortScanReady then reports the port name.
 */
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;

namespace Belsator.Device.Models
{
  public abstract class BackgroundFinderBase : IDisposable
  {
    #region -- Constructor --

    /// <summary>
    ///   Voids the portfinder without specific type.
    /// </summary>
    protected BackgroundFinderBase( PortDeviceBase pDev )
    {
      // The worker and Dispose both use BelsatorCom, so a derived class sets it through SetBelsatorCom
      // before the scan starts.
      this.PortDevice = pDev;
      this.finder = new BackgroundWorker { WorkerSupportsCancellation = true, };
      this.finder.DoWork += this.Finder_DoWork;
      this.finder.RunWorkerCompleted += this.Finder_RunWorkerCompleted;
    }
    #endregion

    #region -- Global Events --
    /// <summary>
    ///   Occurs when paths have finished.
    /// </summary>
    public static event EventHandler PathsChanged;
    #endregion

    #region -- Public Fields --
    /// <summary>
    /// Shared by all finders and keyed by port name; each bit stands for one bus address on that
    /// port and is set once that address has been tried. This class only updates existing entries
    /// and never adds one.
    /// </summary>
    public static readonly ConcurrentDictionary<string, BitArray> TotalPaths = new ConcurrentDictionary<string, BitArray>();
    #endregion
    #region -- Public Events --
    /// <summary>
    ///   Occurs when a device has been found.
    /// </summary>
    public event EventHandler<BelsatorItem> DeviceFound;
    /// <summary>
    ///   Occurs when the port scan is ready.
    /// </summary>
    public event EventHandler<string> PortScanReady;
    #endregion

    #region -- Private Fields --
    /// <summary>
    /// Runs Finder_DoWork on a pool thread, so DeviceFound and PathsChanged are raised off the UI
    /// thread. RunWorkerCompleted, and with it PortScanReady, goes through the synchronization
    /// context of the thread that started the scan.
    /// </summary>
    private readonly System.ComponentModel.BackgroundWorker finder;
    private bool disposedValue;
    #endregion

    #region -- Properties --
    /// <summary>
    ///   Gets or sets the belsator serial port.
    /// </summary>
    public IBelsatorComFinder BelsatorCom { get; private set; }
    /// <summary>
    ///   Gets the port device.
    /// </summary>
    public PortDeviceBase PortDevice { get; }
    #endregion

    #region -- Protected Methods --
    protected void SetBelsatorCom( IBelsatorComFinder belsatorComFinder )
    {
      this.BelsatorCom = belsatorComFinder;
    }

    /// <summary>
    ///   Starts the scan.
    /// </summary>
    public void StartPortScan()
    {
      // A start while a scan runs is ignored, because RunWorkerAsync would throw on a busy worker.
      if ( !finder.IsBusy )
      {
        finder.RunWorkerAsync();
      }
    }

    /// <summary>
    ///   Stops the scan.
    /// </summary>
    public void StopPortScan()
    {
      // WorkerSupportsCancellation is always true here. Cancellation is only requested and is
      // checked at the top of each address, so the address being queried is finished first.
      if ( this.finder.WorkerSupportsCancellation )
      {
        Logger.WriteMessage( PortDict.StopScan( PortDevice.SerialPort ) );
        this.finder.CancelAsync();
      }
    }

    /// <summary>
    ///   Occurs when a belsator channel has been found.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected virtual void OnDeviceFound( EventArgs<BelsatorItem> e )
    {
      this.DeviceFound?.Invoke( this, e.Value );
    }

    /// <summary>
    ///   Occurs when [paths changed].
    /// </summary>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    protected virtual void OnPathsChanged( EventArgs e )
    {
      // Static event, so the sender is null and listeners cannot tell which finder marked the
      // path.
      PathsChanged?.Invoke( null, e );
    }

    /// <summary>
    ///   Occurs when all ports has already been scanned.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected virtual void OnPortScanReady( EventArgs<string> e )
    {
      this.PortScanReady?.Invoke( this, e.Value );
    }

    private void Finder_DoWork( object sender, DoWorkEventArgs e )
    {
      try
      {
        // With NoReuse the port is opened here and given 100 ms before the first query; otherwise
        // it is used as it stands.
        if ( this.PortDevice.Type == PortUsingType.NoReuse )
        {
          Logger.WriteMessage( PortDict.OpenPort( PortDevice.SerialPort ) );
          this.BelsatorCom.Open();
          Thread.Sleep( 100 );
        }

        while ( !this.finder.CancellationPending )
        {
          if ( this.BelsatorCom.CommunicationType == ComType.Ascii )
          {
            // The bus address is logged as two-digit hex; bus address 10 shows as A0A in ASCII
            // mode and as Modbus ID 0A otherwise.
            Logger.WriteMessage( DeviceDict.ReadPortAt( PortDevice.SerialPort, $"A{ BelsatorCom.BusAddr:X2}" ) );
          }
          else
          {
            Logger.WriteMessage( DeviceDict.ReadPortAt( PortDevice.SerialPort, $"Modbus ID { BelsatorCom.BusAddr:X2}" ) );
          }

          var item = new BelsatorItem( BelsatorCom.CommunicationType );

          // A model-name answer is what marks a device as present. The later reads are each
          // optional, and one that fails leaves that field at its default.
          if ( this.BelsatorCom.GetModelName( out var modelName ) == RspState.OKNoNewValue )
          {
            item.Name = modelName;
            item.PortName = PortDevice.SerialPort;
            item.BusAddress = BelsatorCom.BusAddr;

            if ( this.BelsatorCom.GetSerialNumber( out var serialNumber ) == RspState.OKNoNewValue )
            { item.SerialNum = serialNumber; }
            else
            { item.SerialNum = ""; }

            if ( this.BelsatorCom.GetFirmwareRelease( out var fwRelease ) == RspState.OKNoNewValue )
            { item.Release.SetFirmwareRelease( fwRelease ); }
            else
            { item.Release.SetFirmwareRelease( "1.000" ); }

            if ( this.BelsatorCom.GetLibraryRelease( out var fwlRelease ) == RspState.OKNoNewValue )
            { item.Release.SetFirmwareLibraryRelease( fwlRelease ); }
            else
            { item.Release.SetFirmwareLibraryRelease( "1.000" ); }

            // Firmware 3 with library 1.202 or newer reports its options as one hardware
            // configuration. Older devices are asked about analog output, relay and logging one at
            // a time, which sets the matching legacy bits.
            if ( item.Release.CheckRelease( 3, 1, 202 ) )
            {
              if ( this.BelsatorCom.GetHardwareConfiguration( out var hw ) == RspState.OKNoNewValue )
              { item.Hardware.SetHardwareConfiguration( hw, item.Release ); }
              else
              { item.Hardware.SetHardwareConfiguration( new BitArray( 0x10, false ), item.Release ); }
            }
            else
            {
              if ( this.BelsatorCom.GetAnalogAck() )
              {
                item.Hardware.ActivateAnalog();
              }

              if ( this.BelsatorCom.GetRelayAck() )
              {
                item.Hardware.ActivateRelay();
              }

              if ( this.BelsatorCom.GetLoggingAck() )
              {
                item.Hardware.ActivateLogging();
              }
            }

            if ( this.BelsatorCom.GetChannelNumber( out var chCount ) == RspState.OKNoNewValue )
            { item.ChannelCnt = chCount; }

            Logger.WriteMessage( DeviceDict.FoundDevice( item.PortName, item.BusAddress, item.SerialNum ) );

            OnDeviceFound( new EventArgs<BelsatorItem>( item ) );

            // An answer at bus address 0 ends the scan and marks every address of this port as
            // done at once.
            if ( this.BelsatorCom.BusAddr == 0 )
            {
              SetPathsFinished();
              this.finder.CancelAsync();
            }
            else
            {
              // The address is marked, then the finder moves on. When SetNextAddr returns false,
              // the worker cancels itself and the loop ends at its next check.
              SetPathFinished( this.BelsatorCom.BusAddr );
              if ( !this.BelsatorCom.SetNextAddr() )
              { this.finder.CancelAsync(); }
            }
          }
          else
          {
            // With no answer, the address still counts as tried, and the scan advances the same
            // way.
            this.SetPathFinished( this.BelsatorCom.BusAddr );
            if ( !this.BelsatorCom.SetNextAddr() )
            { this.finder.CancelAsync(); }
          }
        }
      }
      catch ( Exception ex )
      {
        // Any exception ends the scan for this port. The port name is added to the exception data
        // before logging, and RunWorkerCompleted still fires.
        ex.Data.Add( "Port", this.PortDevice.SerialPort );
        Logger.WriteError( ex );
      }
    }

    private void Finder_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
    {
      // Runs after a normal end, after cancellation and after an exception, so each scan run gives
      // one PortScanReady.
      Logger.WriteMessage( PortDict.StopScan( PortDevice.SerialPort ) );
      OnPortScanReady( new EventArgs<string>( this.PortDevice.SerialPort ) );
    }
    #endregion

    #region -- Private Methods --
    private void SetPathFinished( int index )
    {
      // The bit index is the bus address itself, so a port's array must be longer than its highest
      // address or BitArray.Set throws.
      if ( TotalPaths.TryGetValue( PortDevice.SerialPort, out var array ) )
      {
        array.Set( index, true );
        OnPathsChanged( EventArgs.Empty );
      }
    }
    private void SetPathsFinished()
    {
      if ( TotalPaths.TryGetValue( PortDevice.SerialPort, out var array ) )
      {
        array.SetAll( true );
        OnPathsChanged( EventArgs.Empty );
      }
    }
    #endregion

    #region IDisposable Support
    protected virtual void Dispose( bool disposing )
    {
      // Closing errors are logged, not thrown. Reassign runs whether or not disposing is true, and
      // disposedValue keeps a second call from closing again.
      if ( !this.disposedValue )
      {
        if ( disposing )
        {
          try
          {
            Logger.WriteMessage( PortDict.ClosePort( this.PortDevice.SerialPort ) );
            this.BelsatorCom.Close( false );
          }
          catch ( Exception ex )
          { Logger.WriteError( ex ); }
        }

        BelsatorCom.Reassign();
        this.disposedValue = true;
      }
    }
    #endregion

    #region -- Public Methods --

    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }
    #endregion

  }
}
