/*
 * Serial link for one Unicard board. Open configures the port at 9600 baud with 8 data bits, no
 * parity and one stop bit. Read pulls a 32-byte frame into the input buffer when enough bytes are
 * waiting and the frame's first byte matches the board. Write copies 16 bytes and sends them under
 * the same first-byte check. Exceptions inside the try blocks are printed to the debug output, and
 * the method returns false instead. GetInput returns the last accepted frame.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;

namespace Belrador.SL2.Protocols
{
    internal class RS232 : IDisposable
    {
        #region Constructors

        internal RS232(byte boardNumber, byte comport)
        {
            _BoardNumber = boardNumber;
            _Comport = comport;
            Initalize();
        }

        #endregion Constructors

        #region Constants

        private const byte THIRTEEN = 13;

        #endregion Constants

        #region Fields

        private byte _BoardNumber;
        private byte _Comport;
        /// <summary>
        /// _Input keeps the last accepted frame, and _TempInput receives each raw read and is
        /// copied over only when its first byte matches; _Output is the 16-byte send buffer.
        /// </summary>
        private byte[] _Input;
        private byte[] _Output;
        private byte[] _TempInput;
        private SerialPort _SerialPort;
        /// <summary>
        /// Time of the last "Port Closed." debug message, null until the first one; it limits that
        /// message to one per five seconds.
        /// </summary>
        private DateTime? _LastPortClosedMessageTime;
        private bool _Disposed = false;

        #endregion

        #region Properties

        public byte BoardNumber
        {
            get
            {
                return _BoardNumber;
            }
        }

        public byte Comport
        {
            get
            {
                return _Comport;
            }
        }

        #endregion

        #region Method

        internal byte[] GetInput()
        {
            return _Input;
        }

        /// <summary>
        /// Opens only when the system lists the port name COMn, so a missing port returns false
        /// without an exception; any exception from opening, such as a port already in use, is
        /// printed and also returns false.
        /// </summary>
        internal bool Open()
        {
            try
            {
                if (_Comport > 0 && SerialPort.GetPortNames().Contains(string.Format("COM{0}", _Comport)))
                {
                    _SerialPort.PortName = string.Format("COM{0}", _Comport);
                    _SerialPort.BaudRate = 9600;
                    _SerialPort.Parity = Parity.None;
                    _SerialPort.DataBits = 8;
                    _SerialPort.StopBits = StopBits.One;
                    _SerialPort.ReceivedBytesThreshold = 32;                    
                    _SerialPort.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("COM{0} Board: {1}. Message: {2}", _Comport, _BoardNumber, ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Needs at least 32 buffered bytes; with fewer it returns false and leaves them for the
        /// next call. A frame is accepted when its first byte equals the board number or the board
        /// number + 64, for example 3 or 67 for board 3; otherwise _Input keeps the previous frame.
        /// </summary>
        internal bool Read()
        {
            try
            {
                if (_Comport > 0 && _SerialPort != null && _SerialPort.IsOpen)
                {
                    if (_SerialPort.BytesToRead >= 32)
                    {                        
                        // GetBytes discards whatever follows the first 32 bytes, so only the
                        // oldest frame in the buffer is examined, and later bytes are dropped.
                        GetBytes();

                        if (_TempInput[0] == _BoardNumber || _TempInput[0] == (_BoardNumber + 64))
                        {
                            for (int I = 0; I < 32; I++)
                            {
                                _Input[I] = _TempInput[I];
                            }

                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }

            return false;
        }

        private double GetElapsedSecondsSinceLastPortClosedMessage()
        {
            if (!_LastPortClosedMessageTime.HasValue) return 0;
            return (DateTime.Now - _LastPortClosedMessageTime.Value).TotalSeconds;
        }

        private void SetLastPortClosedMessageTime()
        {
            _LastPortClosedMessageTime = DateTime.Now;
        }

        /// <summary>
        /// True when no message has been printed yet, or when more than 5 seconds have passed since
        /// the last one.
        /// </summary>
        private bool GetIsMinimumPortClosedMessageTimeElapsed()
        {
            if (!_LastPortClosedMessageTime.HasValue) return true;
            double value = GetElapsedSecondsSinceLastPortClosedMessage();
            if (value > 5) return true;
            return false;
        }

        /// <summary>
        /// The argument must hold at least 16 bytes; the copy runs before the try block, so a
        /// shorter array throws to the caller. Board 3 sends only when output[0] is 3 or 67, and
        /// any other first byte drops the frame with a debug message.
        /// </summary>
        internal bool Write(byte[] output)
        {
            for (int I = 0; I < 16; I++) _Output[I] = 0;
            for (int I = 0; I < 16; I++) _Output[I] = output[I];
            try
            {
                if (_SerialPort.IsOpen)
                {
                    if (_BoardNumber == _Output[0] || (_BoardNumber + 64) == _Output[0])
                    {
                        _SerialPort.Write(_Output, 0, 16);
                        return true;
                    }
                    else
                    {
                        Debug.WriteLine("COM{0} Board: {1}. Message: {2}", _Comport, _BoardNumber, "Could not write.");
                        return false;
                    }
                }
                else
                {
                    // Without a configured port, the closed state stays silent; otherwise the
                    // message is limited to one per five seconds, so repeated 400 ms writes do not
                    // flood the debug output.
                    if (_Comport == 0) return false;
                    if (GetIsMinimumPortClosedMessageTimeElapsed())
                    {
                        Debug.WriteLine("COM{0} Board: {1}. Message: {2}", _Comport, _BoardNumber, "Port Closed.");
                        SetLastPortClosedMessageTime();
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("COM{0} Board: {1}. Message: {2}", _Comport, _BoardNumber, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Zeroes the scratch buffer first, so a port that closes mid-read leaves the remaining
        /// bytes at 0; ReadByte blocks until each byte arrives or the port's read timeout expires.
        /// </summary>
        private void GetBytes()
        {
            for (int I = 0; I < 32; I++)
            {
                _TempInput[I] = 0;
            }

            for (int I = 0; I < 32; I++)
            {
                if (_SerialPort.IsOpen)
                {
                    _TempInput[I] = Convert.ToByte(_SerialPort.ReadByte());
                }
            }

            if (_SerialPort.IsOpen) _SerialPort.DiscardInBuffer();            
        }

        private void Initalize()
        {
            _SerialPort = new SerialPort();
            _Input = new byte[32];
            _Output = new byte[16];
            _TempInput = new byte[32];
            LoadDefaults();
        }

        /// <summary>
        /// Seeds the first output byte with the board number + 64 and the last with 13. Write
        /// overwrites all 16 bytes from its argument, so these values stand only until the first
        /// Write. Convert.ToByte throws OverflowException for board numbers above 191.
        /// </summary>
        private void LoadDefaults()
        {
            _Output[0] = Convert.ToByte(_BoardNumber + 64);
            _Output[15] = THIRTEEN;
        }

        #endregion

        #region IDisposable

        ~RS232()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the explicit Dispose path releases the SerialPort; the finalizer path just marks
        /// the object disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing)
            {
                if (_SerialPort != null)
                {
                    _SerialPort.Dispose();
                }
            }

            _Disposed = true;
        }

        #endregion IDisposable
    }
}
