/*
 * Adds identity properties and a status publisher to the timer, plus DoWork, a blocking template
 * run. DoWork calls Start, starts the timer and then polls the status flags every Interval on the
 * calling thread. It then stops the timer and chooses between OnTimeOut, Skip and Finish. Error
 * and Status are read from the publisher, and the Set and Clear helpers forward to it, so all
 * status text lives there.
 */
using Belrador.MVVM.Process;
using System;
using System.Threading;

namespace Belrador.MVVM.Timers
{
    public abstract class TimerBase : AbstractTimer
        
    {
        #region Fields
        private string _Description;
        private string _GroupId;
        private bool _LostCommunication;
        private string _Name;
        private IProcessStatusPublisher _ProcessStatusPublisher;
        private object _Tag;
        private string _UniqueId;
        #endregion

        #region Constructors
        /// <summary>
        /// Throws ArgumentNullException for a null publisher, because Error, Status and every Set
        /// or Clear helper dereference it.
        /// </summary>
        public TimerBase(IProcessStatusPublisher processStatusPublisher, int interval = 500)
            : base(interval)
        {

            if (processStatusPublisher == null)
                throw new ArgumentNullException("processStatusPublisher", "processStatusPublisher cannot be null");

            _ProcessStatusPublisher = processStatusPublisher;
        }
        #endregion

        #region Properties
        public virtual string Description 
        { 
            get { return _Description; }
            protected set { SetProperty(ref _Description, value); }
        }
        public virtual string Error 
        { get { return _ProcessStatusPublisher.Error;} }
        public virtual string GroupId 
        { 
            get { return _GroupId; }
            protected set { SetProperty(ref _GroupId, value); }
        }
        public bool LostCommunication
        {
            get { return _LostCommunication; }
            protected set { SetProperty(ref _LostCommunication, value); }
        }

        [Obsolete("Please Use Description.")]
        public virtual string Name 
        { 
            get { return _Name; }
            protected set { SetProperty(ref _Name, value); }
        }
        public virtual string Status 
        { get { return _ProcessStatusPublisher.Status; } }
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        public virtual string UniqueId
        {
            get { return _UniqueId; }
            protected set { SetProperty(ref _UniqueId, value); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Blocks the caller until the run ends. If Start returns false, the method returns false
        /// at once and the timer is never started.
        /// </summary>
        public virtual bool DoWork()
        {
            bool result = Start();

            // Start() did not return true.
            if (!result)
                return result;

            StartTimer();

            // The loop ends when the elapse handler clears IsTimerRunning, or when any flag or a
            // disabled timer is seen. It checks every Interval milliseconds.
            while (IsTimerRunning)
            {
                if (IsStopped)
                {
                    break;
                }

                if (IsSkipped)
                {
                    break;
                }

                if (IsTimedOut)
                {
                    break;
                }

                if (IsErrored)
                {
                    break;
                }

                if (!IsEnabled)
                {
                    break;
                }

                Thread.Sleep(Interval);
            }

            StopTimer();

            // A timeout calls OnTimeOut and returns false without calling Finish.
            if (IsTimedOut)
            {
                OnTimeOut();
                return false;
            }

            // An error returns false without calling Finish or Skip.
            if (IsErrored)
                return false;

            // A skip runs Skip and then still runs Finish, so the result for a skip is Finish's
            // result.
            if (IsSkipped)
                Skip();

            result = Finish();

            // A stop still runs Finish, but the result is always false.
            if (IsStopped)
                return false;

            return result;
        }
        
        /// <summary>
        /// Falls back to the type name when Description is null or empty.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(Description))
                return base.ToString();
            else
                return Description;
        }

        protected virtual void ClearAll()
        {
            _ProcessStatusPublisher.ClearAll();
        }

        protected virtual void ClearElapsed()
        {
            _ProcessStatusPublisher.ClearElapsed();
        }

        protected virtual void ClearError()
        {
            _ProcessStatusPublisher.ClearError();
        }

        protected virtual void ClearStatus()
        {
            _ProcessStatusPublisher.ClearStatus();
        }

        protected virtual bool Finish()
        {
            return true;
        }

        protected bool IsErroredOrSkipped()
        {
            if (IsErrored)
                return true;

            if (IsSkipped)
                return true;

            return false;
        }

        /// <summary>
        /// For example, a UniqueId of "A1" produces the error "A1) Timed Out.".
        /// </summary>
        protected virtual void OnTimeOut()
        {

            SetError(String.Format("{0}) Timed Out.", UniqueId));
        }

        protected virtual bool SetElapsed(TimeSpan value)
        {
            return _ProcessStatusPublisher.SetElapsed(value);
        }

        protected virtual bool SetError(string value)
        {
            return _ProcessStatusPublisher.SetError(value);
        }

        protected virtual bool SetStatus(string value)
        {
            return _ProcessStatusPublisher.SetStatus(value);
        }
        protected virtual bool Skip()
        {
            return true;
        }

        protected virtual bool Start()
        {
            return true;
        }

        protected override void StartTimer()
        {
            base.StartTimer();
        }
        #endregion
    }
}
