/*
 * Wraps one serial port for talking to an IMS controller. The constructor opens COM{n} at 38400
 * baud with 8 data bits, no parity and one stop bit, and the members then pass reads and writes
 * straight to the port. Open failures are reported through CommunicationError. Because opening
 * happens inside the constructor, before any handler can subscribe, the exception is parked and
 * handed to the first handler added. IsCommunicating becomes true only after a successful open.
 */
using Prism.Mvvm;
using System;
using System.IO.Ports;
using System.Linq;

namespace Belrador.IMS.Protocols
{
    public class MForce : BindableBase
    {
        public delegate void CommunicationErrorHandler(object sender, Exception ex);
        private System.Threading.AutoResetEvent _AutoEvent;
        private CommunicationErrorHandler _CommunicationError;
        private Exception _PendingError;
        /// <summary>
        /// Delivers a parked open error once, to the first non-null handler added, then clears it;
        /// later subscribers never see it.
        /// </summary>
        public event CommunicationErrorHandler CommunicationError
        {
            add
            {
                _CommunicationError += value;
                if (_PendingError != null && value != null)
                {
                    var ex = _PendingError;
                    _PendingError = null;
                    value(this, ex);
                }
            }
            remove { _CommunicationError -= value; }
        }


        private byte _Com;
        private bool _IsCommunicating;
        private SerialPort _SerialPort;


        /// <summary>
        /// Initialize runs here, so by the time the constructor returns the port is open or the
        /// failure is parked.
        /// </summary>
        public MForce(byte comport)
        {
            _Com = comport;
            _SerialPort = new SerialPort();
            _AutoEvent = new System.Threading.AutoResetEvent(false);

            Initialize();
        }

        /// <summary>
        /// Any exception from the port, such as when it is not open, is reported as 0 bytes
        /// waiting.
        /// </summary>
        public int BytesToRead
        {
            get
            {
                try
                {
                    return _SerialPort.BytesToRead;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        public byte Comport
        {
            get { return _Com; }
        }
        public bool IsCommunicating
        {
            get { return _IsCommunicating; }
            private set { SetProperty(ref _IsCommunicating, value); }
        }
        public bool IsOpen
        {
            get { return _SerialPort.IsOpen; }
        }
        /// <summary>
        /// Each read consumes the buffered input, so reading this property twice returns different
        /// text.
        /// </summary>
        public string ReadExisting
        {
            get { return _SerialPort.ReadExisting(); }
        }

        #region public methods
        public void DiscardInBuffer()
        {
            _SerialPort.DiscardInBuffer();

        }
        /// <summary>
        /// Sends the string as ASCII bytes with no checksum or terminator, unlike the buffers
        /// CommandBuffer builds.
        /// </summary>
        public void Write(string cmd)
        {
            var data = System.Text.Encoding.ASCII.GetBytes(cmd);
            _SerialPort.Write(data, 0, data.Count());
        }
        public void Write(byte[] buffer)
        {
            _SerialPort.Write(buffer, 0, buffer.Count());
        }
        #endregion
        #region private methods
        private void Initialize()
        {
            try
            {
                // A comport of 0, or a name the system does not list, leaves the port closed and
                // IsCommunicating false without raising CommunicationError.
                if (_Com > 0)
                {
                    var comName = string.Format("COM{0}", _Com);
                    if (SerialPort.GetPortNames().Contains(comName))
                    {
                        _SerialPort.PortName = comName;
                        _SerialPort.BaudRate = 38400;
                        _SerialPort.Parity = Parity.None;
                        _SerialPort.DataBits = 8;
                        _SerialPort.StopBits = StopBits.One;
                        _SerialPort.Open();
                        // Both buffers are cleared right after opening, so later reads start from
                        // an empty input buffer.
                        _SerialPort.DiscardInBuffer();
                        _SerialPort.DiscardOutBuffer();
                        IsCommunicating = true;
                    }
                }
            }
            catch (Exception e)
            {
                IsCommunicating = false;
                if (_CommunicationError != null)
                    _CommunicationError(this, e);
                else
                    _PendingError = e;
            }
        }
        #endregion
    }
}
