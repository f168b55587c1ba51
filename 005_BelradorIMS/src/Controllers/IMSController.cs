/*
 * Drives one serial-connected IMS instrument. An IMSModel_New instance parses replies and builds
 * command buffers, and an MForce instance owns the port. Communicate is the poll step: it feeds
 * pending input to the model, then sends EX M1 when IsPolling is set. Every outgoing command
 * passes through WriteCommand, which clears IsPolling for the write plus a 25 ms pause and then
 * restores it. Property changes of the model and the port are re-raised under this object's names,
 * and a change of IsCommunicating is also published as an IMSCommunicationEvent carrying _Filter.
 */
using System;
using System.Diagnostics;
using System.Threading;

using Belrador.IMS.Enums;
using Belrador.IMS.Events;
using Belrador.IMS.Interfaces;
using Belrador.IMS.Models;
using Belrador.IMS.Protocols;
using Belrador.MVVM.Models.Base;

using Prism.Events;
using Prism.Mvvm;

namespace Belrador.IMS.Controllers
{
    public class IMSController : EventAggregatorBindableBase, IIMSCommunication
    {
        #region Fields

        private IMSModel_New _IMS;
        private MForce _MForce;
        private string _Filter;

        #endregion
        #region Ctors

        /// <summary>
        /// No aggregator is passed to the base and no handlers are attached, so model and port
        /// changes are not forwarded. With IsPolling false, Communicate reads but never sends the
        /// poll request.
        /// </summary>
        public IMSController() : base(null)
        {
            _IMS = new IMSModel_New(InstrumentType.E7650);
            _MForce = new MForce(0);
            IsPolling = false;
        }

        public IMSController(EventAggregator eventAggregator, InstrumentType type, byte comport, string filter = "") : base(eventAggregator)
        {
            _IMS = new IMSModel_New(type);
            _IMS.PropertyChanged += IMS_PropertyChanged;

            _MForce = new MForce(comport);
            _MForce.PropertyChanged += MForce_PropertyChanged;

            IsPolling = true;
            _Filter = filter;
        }

        #endregion
        #region Methods

        private void RaiseIMSCommunicationChanged()
        {
            // Publishing needs an aggregator; without one the change is not published.
            if (EventAggregator != null)
                EventAggregator.GetEvent<IMSCommunicationEvent>().Publish(new IMSCommunicationEventArgs(IsCommunicating, _Filter));
        }

        public void Refresh()
        {
            RaiseIMSCommunicationChanged();
        }

        private void IMS_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The model reports its position as P and this class exposes it as Position, so that
            // name is translated. Every other name is forwarded unchanged, which needs a
            // controller property of the same name.
            if (e.PropertyName == "P")
            {
                OnPropertyChanged(nameof(Position));
            }
            else
                OnPropertyChanged(e.PropertyName);
        }

        private void MForce_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The port's change name is compared with this controller's own IsCommunicating name.
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => IsCommunicating))
                RaiseIMSCommunicationChanged();

            OnPropertyChanged(e.PropertyName);
        }

        #endregion
        #region IIMSCommunication

        public byte Comport => _MForce.Comport;

        public bool I1 => _IMS.I1;

        public bool I10 => _IMS.I10;

        public bool I11 => _IMS.I11;

        public bool I12 => _IMS.I12;

        public bool I2 => _IMS.I2;

        public bool I3 => _IMS.I3;

        public bool I4 => _IMS.I4;

        public int I5 => Convert.ToInt32(_IMS.I5);

        public bool I9 => _IMS.I9;

        public bool IsCommunicating => _MForce.IsCommunicating;

        public bool IsMoving => _IMS.IsMoving;

        public bool IsPolling { get; set; }

        public int Position => Convert.ToInt32(_IMS.P);

        public void Communicate()
        {
            // Pending input is consumed before a new request goes out, so text from earlier writes
            // reaches the model on the next call.
            if (_MForce.IsOpen && _MForce.BytesToRead > 0)
                _IMS.Process(_MForce.ReadExisting);

            if (_MForce.IsOpen)
            {
                if (IsPolling)
                {
                    WriteCommand(IMSCommands.EX, "M1");
                }
                else
                {
                    // Reached when IsPolling is false. That happens after the parameterless
                    // constructor, when a caller clears it, or while another thread is between the
                    // two assignments in WriteCommand.
                    Debug.WriteLine("waiting a poll cycle");
                }
            }
        }

        public void SendExM1()
        {
            if (_MForce.IsOpen)
            {
                // Emptying the input first lets the read below see only text that arrives after
                // this request. WriteCommand's 25 ms plus this 50 ms puts the read about 75 ms
                // after the write.
                _MForce.DiscardInBuffer();
            }

            WriteCommand(IMSCommands.EX, "M1");

            Thread.Sleep(50);

            if (_MForce.IsOpen)
            {
                if (_MForce.BytesToRead >= 1)
                {
                    string ans = null;
                    ans = _MForce.ReadExisting;

                    // Only text that starts with the echoed "EX M1" reaches the model; anything
                    // else read here is dropped.
                    if (ans.StartsWith("EX M1"))
                    {
                        _IMS.Process(ans);
                    }
                }
            }
        }

        /// <summary>
        /// Exceptions from building or sending go only to debug output, so callers see no failure,
        /// and IsPolling is set back to true either way.
        /// </summary>
        public void WriteCommand(IMSCommands command, string value)
        {
            IsPolling = false;

            try
            {
                if (_MForce.IsOpen)
                    Write(_IMS.ConvertToBuffer(command, value, true));
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }

            Thread.Sleep(25);
            IsPolling = true;
        }

        public void WriteCommand(IMSCommands command, IMSCommands value)
        {
            IsPolling = false;

            try
            {
                if (_MForce.IsOpen)
                    Write(_IMS.ConvertToBuffer(command, Enum.GetName(typeof(IMSCommands), value), true));
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }

            Thread.Sleep(25);
            IsPolling = true;
        }

        private void Write(string command)
        {
            try
            {
                if (_MForce.IsOpen)
                {
                    // Any occurrence of "MR" in the text marks the model as moving before the
                    // command is sent.
                    if (command.Contains("MR"))
                        _IMS.IsMoving = true;

                    _MForce.Write(command);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
        }

        private void Write(byte[] buffer)
        {
            try
            {
                if (_MForce.IsOpen)
                {
                    // The buffer is decoded as ASCII only to search for "MR", the same check as
                    // the string overload.
                    if (System.Text.Encoding.ASCII.GetString(buffer).Contains("MR"))
                        _IMS.IsMoving = true;

                    _MForce.Write(buffer);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
        }

        #endregion
    }
}
