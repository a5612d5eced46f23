/*
 * Reads pressure from a board over a clsFTDI link. A background thread polls the board with
 * ReadPressureCmd and stores a running average of recent raw values in pressure_mPSI. Callers use
 * ReadPressure, which blocks until the raw reading falls inside a widened range. Along the way it
 * counts out-of-range readings, closes and reopens the link, and after too many failures logs,
 * shows a message box and returns -999. Both threads share the connection object as their lock and
 * the _running flag. Clearing that flag stops the reader. Reset and TerminateCollection stop the
 * reader, reset the link and, for Reset, start a new reader.
 */
using System;
using System.Windows.Forms;
using ClassLib_Utilities;
using System.Threading;
using System.Linq;

// ReSharper disable InconsistentlySynchronizedField
namespace ClassLib_HW
{
    public class clsPressure2_FTDI : clsPressureBase
    {
        #region Class Variables
        /// <summary>
        /// The connection object is also the lock that serialises the reader thread against
        /// ReadPressure's reconnects and closes.
        /// </summary>
        private readonly clsFTDI _ftdxxUsb;
        private bool _errorReported;

        private Thread _threadReading;
        private bool _running;
        /// <summary>
        /// Counts consecutive out-of-range readings seen by ReadPressure. _connectionRetries counts
        /// reconnects and closes since the last good reading. _resetRetries allows ReadPressure one
        /// Reset until the reader next gets a successful read.
        /// </summary>
        private int _consecErrors;
        private int _connectionRetries;
        private int _resetRetries;

        private const int MaxConsecErrors = 4;
        private const int MaxReconnectAttempts = 2;

        /// <summary>
        /// A raw value is accepted from MinPres_PSI - 100 up to MaxPres_PSI + 300. ErrorUnder also
        /// serves as a 100 ms pause elsewhere.
        /// </summary>
        private const Int32 ErrorOver = 300;
        private const Int32 ErrorUnder = 100;
        #endregion

        #region Properties
        public string ReadPressureCmd { get; set; } = "GETPRESSURE";
        #endregion

        #region Constructor
        public clsPressure2_FTDI(clsFTDI usbCon)
        {
            this._ftdxxUsb = usbCon;
            this.threadDone = true;

            // The reader starts as soon as the object exists, so pressure values begin updating
            // before any caller asks.
            this._threadReading = new Thread(ThreadFunc);
            this._consecErrors = 0;
            this._connectionRetries = 0;
            this._running = true;
            this._threadReading.Start();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Stops the reader, waits 100 ms and reconnects, then starts a fresh reader even if the
        /// reconnect failed. The reconnect result is returned, and any exception is logged and
        /// rethrown.
        /// </summary>
        public override bool Reset()
        {
            try
            {
                TerminateCollection();
                Thread.Sleep(ErrorUnder);

                var ret = this._ftdxxUsb.Reconnect();

                this._threadReading = null;
                this._threadReading = new Thread(ThreadFunc);
                this._consecErrors = 0;
                this._connectionRetries = 0;
                this._running = true;
                this._threadReading.Start();

                return ret;
            }
            catch(Exception e)
            {
                clsLog.ErrorLog("Hardware", "PressureBoard Reset Exception: " + e.Message);
                throw;
            }
        }

        public override void TerminateCollection()
        {
            // Stop the thread first then close the connection.
            this._running = false;
            this.threadDone = true;
            if(_ftdxxUsb == null) { return; }
            if(_ftdxxUsb.Connected)
            {
                _ftdxxUsb.CloseConnection();
            }

            int i = 0;
            // Waits for the reader to exit for up to nine 100 ms sleeps, about 0.9 s.
            while(this._threadReading != null && this._threadReading.IsAlive && i < 9)
            {
                i++;
                Thread.Sleep(100);
            }

            // Once the thread has been terminated, it's safe to clear input data.
            _ftdxxUsb.ClearBuf();
            _ftdxxUsb.ClearErrors();

            if(_threadReading != null && _threadReading.IsAlive)
            {
                // A reader still alive after the wait is aborted so no stale thread keeps using
                // the connection.
                _threadReading.Abort();
            }

            this._threadReading = null;
        }

        // Finalizer to shut down thread on class disposal
        ~clsPressure2_FTDI()
        {
            // Clearing the flag makes the reader loop exit at its next check.
            this._running = false;
        }

        public override void Cleanup()
        {
            if(_ftdxxUsb == null || !_ftdxxUsb.Connected) { return; }
            int retries = 5;
            threadDone = true;
            _running = false;
            // Gives the reader up to five 100 ms waits to finish on its own before aborting it.
            while(_threadReading.IsAlive && (retries-- > 0))
            {
                Thread.Sleep(100);
            }
            if(_threadReading.IsAlive)
            {
                _threadReading.Abort();
            }
        }

        public override bool ReadPressure(out double pres)
        {
            double raw;

            try
            {
                if(_ftdxxUsb == null)
                {
                    _running = false;
                    throw new Exception("Pressure board object null reference.");
                }
                // Blocks until an in-range reading is returned, an exception is thrown, or
                // _running is cleared by this method or the reader thread.
                while(_running)
                {
                    if(!_ftdxxUsb.Connected)
                    {
                        if(_connectionRetries < MaxReconnectAttempts)
                        {
                            _connectionRetries++;

                            // The reconnect runs under the lock so it never overlaps a reader
                            // poll. It counts toward MaxReconnectAttempts.
                            lock(_ftdxxUsb) { _ftdxxUsb.Reconnect(); }

                            continue;
                        }
                        throw new Exception(@"Pressure Board connection failure: " + _ftdxxUsb.ErrorMsg);
                    }

                    raw = Raw_PSI;

                    // Example: if MinPres_PSI were 0 and MaxPres_PSI 1000, a raw value of -150 or
                    // 1350 would count as out of range.
                    if(raw > (MaxPres_PSI + ErrorOver) || raw < (MinPres_PSI - ErrorUnder))
                    {
                        clsLog.EventLog("Pressure", "Pressure out of range. Raw pressure = " + raw.ToString("####0.00"));

                        _consecErrors++;

                        // From the fifth consecutive bad reading on, each one closes the link.
                        // Both this branch and the reconnect branch above raise
                        // _connectionRetries. Once it reaches MaxReconnectAttempts (2), the next
                        // such close throws.
                        if(_consecErrors > MaxConsecErrors)
                        {
                            lock(_ftdxxUsb) { _ftdxxUsb.CloseConnection(); }

                            if(_connectionRetries >= MaxReconnectAttempts)
                            {
                                _running = false;
                                throw new Exception(@"Too many consecutive ""Pressure out of range"" errors.");
                            }
                            clsLog.EventLog("Hardware", "Attempting Pressure Board disconnect / reconnect.");
                            _connectionRetries++;
                        }
                        // Gives the reader thread time to take fresh samples before checking again.
                        Thread.Sleep(ErrorUnder);
                    }
                    else
                    {
                        // A good reading clears both counters, so later failures start counting
                        // from zero again.
                        _connectionRetries = 0;
                        _consecErrors = 0;
                        pres = Pressure_PSI;
                        return true;
                    }
                }
                // Reached only after _running is cleared. It tries one Reset to restart the
                // reader, but this call still returns false with -999.
                if(_resetRetries < 1)
                {
                    _resetRetries++;
                    Reset();
                }
                pres = -999;
                return false;
            }
            catch(Exception e)
            {
                _running = false;
                clsLog.ErrorLog("ReadPressure", "Exception: " + e.Message + "\n" + e.Source + "\n******\n" + e.StackTrace);
                clsLog.TxtLog(clsLog.FilePath, @"ReadPressure Exception: " + e);
                // The modal box blocks the calling thread until it is dismissed. The reader has
                // already been told to stop by the cleared flag.
                MessageBox.Show("Unrecoverable ReadPressure Exception: " + e.Message + "\nPressure reading terminated. Please restart the application.");
                if(_ftdxxUsb != null)
                {
                    lock(_ftdxxUsb) { _ftdxxUsb.CloseConnection(); }
                }
                pres = -999;
                return false;
            }
        }
        #endregion

        #region Private Stuff
        /// <summary>
        /// Thread function for continuously reading pressure data and averaging ten readings to eliminate outlandish numbers
        /// </summary>
        private void ThreadFunc()
        {
            if(_ftdxxUsb == null) { return; }
            // Ring buffer of the last ten raw readings. j is the next slot, and i counts early
            // readings until averaging begins.
            int[] avgPress = new int[10];
            int j = 0;
            int i = 0;
            // Starts at 4 but is reset to 4 and then decremented on every success, leaving 3. So
            // the first close needs four failed reads, and after any success it needs three.
            int retries = MaxConsecErrors;

            while(_running)
            {
                lock(_ftdxxUsb) //Lock to ensure nobody else is pawing over the connection.
                {
                    try
                    {
                        if(_ftdxxUsb.Connected)
                        {
                            //Difference between Pressure board and the SMC pressure error.
                            this.usePress_Offset = this.pressure_Offset;

                            _ftdxxUsb.ClearErrors();
                            int raw = (int)_ftdxxUsb.GetInt(ReadPressureCmd);
                            if(_ftdxxUsb.Error == UsbErrors.No_Error)
                            {
                                avgPress[j++] = raw;

                                if(j >= 10)
                                {
                                    j = 0;
                                }
                                // The first 11 good readings are used as they arrive. From the
                                // 12th on, the buffer has wrapped and holds the last ten, and
                                // their mean, truncated to int, is stored.
                                if(i > 10)
                                {
                                    this.pressure_mPSI = (int)avgPress.Average();
                                }
                                else
                                {
                                    i++;
                                    this.pressure_mPSI = raw;
                                }
                                retries = MaxConsecErrors;
                                _resetRetries = 0;
                            }
                            retries--;
                            if(retries < 1)
                            {
                                clsLog.ErrorLog("Hardware", "Pressure : " + _ftdxxUsb.ErrorMsg);
                                _ftdxxUsb.CloseConnection();
                            }
                        }
                        else
                        {
                            // A successful reconnect also sets the baud rate to 115200. A failed
                            // one throws, the catch below ends the loop, and the thread exits.
                            if(_ftdxxUsb.Reconnect())
                            {
                                _ftdxxUsb.SetBaud(115200);
                                clsLog.EventLog("Hardware", "Reconnected to pressure board.");
                            }
                            else
                            {
                                throw new Exception("Failed to connect to Pressure board.\nPressure thread terminated.");
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        _running = false;
                        Thread.Sleep(200);
                        clsLog.ErrorLog("Hardware", "Pressure thread exception: " + ex.Message);
                        clsLog.TxtLog(clsLog.FilePath, @"Pressure thread exception: " + ex);
                        // Just bail if there's an unexpected error.
                        if(_connectionRetries >= MaxReconnectAttempts && (retries < 1 && _consecErrors > MaxConsecErrors))
                        {
                            MessageBox.Show("Unrecoverable pressure thread exception: " + ex.Message + "\nPressure reading terminated. Please restart the application.");
                        }
                        _ftdxxUsb.CloseConnection();
                    }
                }

                // The lock is released between polls, and this short sleep lets ReadPressure or
                // Reset take it.
                Thread.Sleep(1);
            }
        }


        #endregion
    }
}
