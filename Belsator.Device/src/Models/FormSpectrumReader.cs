/*
 * Reads one channel's measured spectrum for calibration through a debug-flag handshake with the
 * device. A read writes MeasureStart, then polls the debug flags every 200 ms, at most waitCounter
 * times, until none of the MeasureActiv bits is reported. Only then are the channel values, the
 * spectrum chunks and, on request, the debug variables read and bundled into a FormSpecData. A
 * failed write or read, or running out of polls, yields default(FormSpecData). The constructor
 * fixes the chunk step and last pixel from the firmware release and the CCD pixel count, so an
 * instance fits one connected device.
 */
using Belsator.Device.Records;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

namespace Belsator.Device.Models
{
  public class FormSpectrumReader
  {

    #region -- Constructor --
    public FormSpectrumReader( IBelsatorCom belsatorCom, IHardwareConfiguration hardware, IReleaseInformation release, string serial )
    {
      this.serial = serial;
      this.mBelsatorCom = belsatorCom;
      this.releaseInformation = release;
      // Firmware 3 with library 1.600 or newer uses a chunk step of 68 pixels, older releases 56.
      // endPixel is the CCD pixel count less one step, so every requested chunk starts at least
      // one step before the end of the sensor.
      if ( this.releaseInformation.CheckRelease( 3, 1, 600 ) )
      {
        this.pixelTick = 68;
        this.endPixel = hardware.CCDPixel - this.pixelTick;
      }
      else
      {
        this.pixelTick = 56;
        this.endPixel = hardware.CCDPixel - this.pixelTick;
      }
    }
    #endregion

    #region -- Private Fields --
    private const int startPixel = 20;
    /// <summary>
    /// Number of 200 ms polls of the debug flags before giving up, about two seconds in all.
    /// </summary>
    private const int waitCounter = 10;
    private readonly IBelsatorCom mBelsatorCom;
    private readonly int endPixel;
    private readonly IReleaseInformation releaseInformation;
    /// <summary>
    /// Mask of bits 1 and 2 in the debug flags; while either is reported, a measurement is still
    /// running.
    /// </summary>
    private readonly BitArray MeasureActiv = new BitArray( new[] {
      false, true, true, false, false, false, false, false } );
    private readonly BitArray MeasureStart = new BitArray( new[] {
      true, true, false, false, false, false, false, false } );
    /// <summary>
    /// All bits clear; only ReadSpectrum writes it, after the data has been read.
    /// </summary>
    private readonly BitArray MeasureStop = new BitArray( new[] {
      false, false, false, false, false, false, false, false } );
    private readonly string serial;
    private readonly int pixelTick = 56;
    #endregion

    #region -- Public Methods --

    /// <summary>
    ///   Asynchronously reads the spectrum data asynchronously.
    /// </summary>
    /// <param name="channel">The channel index.</param>
    /// <param name="specVersion">
    ///   0 is detector algorithm, 1 is register algorithm and dynamic distance, 2 is normal distance only.
    /// </param>
    /// <param name="readDebug">True to read debug channel values.</param>
    /// <returns>Returns a specdata object.</returns>
    public async Task<FormSpecData> ReadSpectrumAsync( int channel, int specVersion, bool readDebug )
    {
      var counter = FormSpectrumReader.waitCounter;
      var data = new List<Point>();
      ExtendedCalibPoint point = null;
      var debug = new List<short?>();
      var ret = default( FormSpecData );
      Logger.WriteMessage( DeviceDict.WriteDebugFlag( this.serial, this.MeasureStart ) );
      // The device must confirm the start with OKNewValue; anything else is logged and the default
      // result is returned.
      var state = this.mBelsatorCom.SetDebugFlag( this.MeasureStart );
      if ( state != RspState.OKNewValue )
      {
        Logger.WriteError( state, CommunicationErrorDict.SetDebugFlag( this.serial ) );
      }
      else
      {
        RspState readAct;
        do
        {
          // Every poll must come back OKNoNewValue; any other state aborts the whole read with the
          // default result.
          readAct = this.mBelsatorCom.GetDebugFlag( out var activArr );
          if ( readAct != RspState.OKNoNewValue )
          {
            Logger.WriteError( readAct, CommunicationErrorDict.ReadDebugFlag( this.serial ) );
            return ret;
          }

          // BitArray.And changes activArr in place and returns it, so OrAll sees only the bits
          // masked by MeasureActiv. While it is true, the loop waits 200 ms and uses up one poll.
          if ( activArr.And( this.MeasureActiv ).OrAll() )
          {
            await Task.Delay( 200 );
            counter--;
          }
          else
          {
            // A failed channel read leaves point null, but the spectrum and debug values are still
            // read and returned.
            ReadChannelValues( channel, out point );
            ReadSpecValues( specVersion, this.endPixel, data );

            if ( readDebug )
            {
              ReadDebugValues( ref debug );
            }

            ret = new FormSpecData( data, point, debug );
            break;
          }
        } while ( counter > 0 );
      }

      return ret;
    }

    /// <summary>
    ///   Reads the spectrum data.
    /// </summary>
    /// <param name="channel">The channel index.</param>
    /// <param name="specVersion">
    ///   0 is detector algorithm, 1 is register algorithm and dynamic distance, 2 is normal distance only.
    /// </param>
    /// <param name="readDebug">True to read debug channel values.</param>
    /// <returns>Returns a specdata object.</returns>
    public FormSpecData ReadSpectrum( int channel, int specVersion, bool readDebug )
    {
      var counter = waitCounter;
      var data = new List<Point>();
      ExtendedCalibPoint point = null;
      var debug = new List<short?>();
      var ret = default( FormSpecData );
      Logger.WriteMessage( DeviceDict.WriteDebugFlag( this.serial, this.MeasureStart ) );
      var state = this.mBelsatorCom.SetDebugFlag( this.MeasureStart );
      if ( state != RspState.OKNewValue )
      {
        Logger.WriteError( state, CommunicationErrorDict.SetDebugFlag( this.serial ) );
      }
      else
      {
        RspState readAct;
        BitArray callibFlags;
        do
        {
          // The first poll also waits 200 ms, so the device always gets time to react to
          // MeasureStart.
          Thread.Sleep( 200 );
          readAct = this.mBelsatorCom.GetDebugFlag( out callibFlags );
          // A good read with polls left jumps to the loop condition. A failed read, or the tenth
          // good poll once counter reaches 0, falls through, and the last state is logged as the
          // cause.
          if ( readAct == RspState.OKNoNewValue && (--counter) > 0 )
          { continue; }

          Logger.WriteError( readAct, CommunicationErrorDict.ReadDebugFlag( this.serial ) );

          return ret;
        } while ( callibFlags.And( this.MeasureActiv ).OrAll() );

        ReadChannelValues( channel, out point );
        ReadSpecValues( specVersion, this.endPixel, data );

        if ( readDebug )
        {
          ReadDebugValues( ref debug );
        }
        // If the device does not confirm MeasureStop with OKNewValue, the data already read is
        // dropped and the default is returned. Otherwise the data comes back after one more
        // second.
        Logger.WriteMessage( DeviceDict.WriteDebugFlag( this.serial, this.MeasureStop ) );
        if ( this.mBelsatorCom.SetDebugFlag( this.MeasureStop ) != RspState.OKNewValue )
        { return ret; }
        Thread.Sleep( 1000 );

        ret = new FormSpecData( data, point, debug );
      }

      return ret;
    }
    #endregion

    #region -- Private Methods --

    /// <summary>
    ///   Reads the channel values.
    /// </summary>
    /// <param name="channel">Channel number.</param>
    /// <param name="specParam">Found values.</param>
    private void ReadChannelValues( int channel, out ExtendedCalibPoint specParam )
    {
      byte signalStrength = 0;
      // Signal strength is read only on firmware 3 with library 1.600 or newer; older releases
      // skip it and pass 0. Edge and then average temperature must both answer OKNoNewValue, and
      // any failure in the chain yields null rather than a partial point.
      var ok = !this.releaseInformation.CheckRelease( 3, 1, 600 ) ||
          this.mBelsatorCom.GetSignalStrength( channel, out signalStrength ) == RspState.OKNoNewValue;
      if ( ok )
      {
        ok = this.mBelsatorCom.GetEdge( channel, out var edge ) == RspState.OKNoNewValue;
        if ( ok )
        {
          ok = this.mBelsatorCom.GetAverageTemp( channel, out var avgTemp ) == RspState.OKNoNewValue;
          if ( ok )
          {
            specParam = new ExtendedCalibPoint( edge.Value, avgTemp.Value, signalStrength );
            return;
          }
        }
      }
      specParam = null;
    }

    /// <summary>
    ///   Reads the debug values.
    /// </summary>
    /// <param name="debugValues">Found values.</param>
    private void ReadDebugValues( ref List<short?> debugValues )
    {
      // GetDebugVariables hands back its own list through the out parameter, which replaces the
      // caller's list; this is why it is passed by ref.
      mBelsatorCom.GetDebugVariables( out debugValues );
    }

    /// <summary>
    ///   Reads the spec values.
    /// </summary>
    /// <param name="derivation">0 is detector algorithm, 1 is register algorithm and dynamic distance, 2 is normal distance only.</param>
    /// <param name="stopPixel">Last read pixel.</param>
    /// <param name="data">Found values.</param>
    private void ReadSpecValues( int derivation, int stopPixel, List<Point> data )
    {
      // Requests chunks from pixel 20, advancing by pixelTick while the start is below stopPixel.
      // Example: a 256-pixel CCD with a step of 56 gives stopPixel 200, so chunks start at 20, 76,
      // 132 and 188, and 244 ends the loop.
      var startV = startPixel;
      while ( startV < stopPixel )
      {
        // ok is true when the device does not answer OKNoNewValue. The loop then stops, and data
        // keeps only the chunks read before, giving a shorter spectrum rather than an error.
        var ok = this.mBelsatorCom.GetSpectrum( derivation, startV, out var calibPoints ) != RspState.OKNoNewValue;
        if ( ok ) { break; }
        data.AddRange( calibPoints );
        startV += this.pixelTick;
      }
    }
    #endregion

  }
}
