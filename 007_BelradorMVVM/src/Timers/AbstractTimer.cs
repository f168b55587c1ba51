/*
 * Drives a System.Timers.Timer that calls the abstract Tick on each elapse until a flag or a
 * timeout ends the run. Tmr_Elapsed runs on a timer thread, and _NeedsToProcess, claimed under
 * _ProcessLock, makes an elapse that overlaps a running one return at once, so Tick never runs
 * twice at the same time. IsSkipped, IsStopped and IsErrored are plain flags set by callers or by
 * Tick. The handler stops the timer on skip or stop, and marks IsTimedOut once the run passes
 * TimeOutMinutes. StartTimer records the start time that both the timeout check and Elapsed
 * measure from. Dispose unhooks and releases the timer.
 */
using Prism.Mvvm;
using System;

namespace Belrador.MVVM.Timers
{
    using Tmr = System.Timers.Timer;
    public abstract class AbstractTimer : BindableBase, IDisposable
    {
        #region Fields

        /// <summary>
        /// True while an elapse is handling a tick, and reset on every exit path of Tmr_Elapsed.
        /// </summary>
        private bool _NeedsToProcess;
        private readonly object _ProcessLock = new object();
        private bool _Disposed;
        private int _Interval;
        private bool _IsErrored;
        private bool _IsSkipped;
        private bool _IsStopped;
        private bool _IsTimedOut;
        private bool _IsTimeOutEnabled;
        private bool _IsTimerRunning;
        private Tmr _Tmr;
        private double _TimeOutMinutes;
        private DateTime _TimerStartTime;
        #endregion


        #region Constructors

        /// <summary>
        /// Interval is in milliseconds and defaults to 500. It must be assigned before Initialize,
        /// because Initialize builds the timer from Interval.
        /// </summary>
        public AbstractTimer(int interval = 500)
        {
            Interval = interval;
            Initialize();
        }
        #endregion

        #region Properties

        public int Interval
        {
            get { return _Interval; }
            private set { _Interval = value; }
        }

        /// <summary>
        /// Reports the underlying timer's Enabled state, which becomes false once the elapse
        /// handler calls Stop.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (Tmr != null)
                    return Tmr.Enabled;

                return false;
            }
        }

        public bool IsErrored
        {
            get { return _IsErrored; }
            set { _IsErrored = value; }
        }

        public bool IsSkipped
        {
            get { return _IsSkipped; }
            set { _IsSkipped = value; }
        }

        public bool IsStopped
        {
            get { return _IsStopped; }
            set { _IsStopped = value; }
        }

        /// <summary>
        /// This is the property returned after the timer was timed out.
        /// When you check this bool, just don't try to handle a successful
        /// FinishMethod() call.. It's only accessable after the true result
        /// of Start() DoWork() 
        /// </summary>
        public bool IsTimedOut
        {
            get { return _IsTimedOut; }
            set { _IsTimedOut = value; }
        }

        public bool IsTimeOutEnabled
        {
            get { return _IsTimeOutEnabled; }
            set { _IsTimeOutEnabled = value; }
        }

        public bool IsTimerRunning
        {
            get { return _IsTimerRunning; }
            private set { _IsTimerRunning = value; }
        }

        /// <summary>
        /// The setter moves the Elapsed subscription from the old timer to the new one, so
        /// replacing the timer never leaves the handler attached to both.
        /// </summary>
        private Tmr Tmr
        {
            get { return _Tmr; }
            set
            {
                if (_Tmr != null)
                    _Tmr.Elapsed -= Tmr_Elapsed;

                _Tmr = value;

                if (_Tmr != null)
                    _Tmr.Elapsed += Tmr_Elapsed;
            }
        }

        public double TimeOutMinutes
        {
            get { return _TimeOutMinutes; }
            set { _TimeOutMinutes = value; }
        }

        public DateTime TimerStartTime
        {
            get { return _TimerStartTime; }
            private set { _TimerStartTime = value; }
        }

        /// <summary>
        /// Restarts the timeout window without restarting the timer. For example, calling it at
        /// 10:50 with a 60-minute timeout moves the cutoff to 11:50.
        /// </summary>
        public void ResetTimerStartTime()
        {
            TimerStartTime = DateTime.Now;
        }

        #endregion

        #region Methods
        protected abstract void Tick();
        /// <summary>
        /// The running flag and start time are set before Start, so the first elapse already sees a
        /// running timer and a current start time.
        /// </summary>
        protected virtual void StartTimer()
        {
            IsTimerRunning = true;
            TimerStartTime = DateTime.Now;
            Tmr.Start();
        }
        protected void StopTimer()
        {
            Tmr.Stop();
            IsTimerRunning = false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Defaults are a 60-minute timeout, switched on, with every status flag cleared.
        /// </summary>
        private void Initialize()
        {
            TimeOutMinutes = 60.0;
            IsSkipped = false;
            IsErrored = false;
            IsTimeOutEnabled = true;
            IsTimerRunning = false;
            IsTimedOut = false;       
            Tmr = new Tmr(Interval);
        }       
    
        /// <summary>
        /// Measured from TimerStartTime. Before StartTimer or ResetTimerStartTime is called, that
        /// value is the default DateTime, so the span is very large.
        /// </summary>
        public virtual TimeSpan Elapsed
        {
            get 
            {
                return DateTime.Now.Subtract(TimerStartTime);
            }
        }
        
        /// <summary>
        /// Runs on a thread-pool thread for each interval. Only the claim of _NeedsToProcess is
        /// done under the lock.
        /// </summary>
        private void Tmr_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A second elapse that arrives while Tick is still running returns here without doing
            // any work.
            lock (_ProcessLock)
            {
                if (_NeedsToProcess)
                    return;

                _NeedsToProcess = true;
            }
            IsTimerRunning = true;

            // Skip and stop end the run without calling Tick. Clearing IsTimerRunning lets the
            // polling loop in DoWork exit.
            if(IsSkipped || IsStopped)
            {
                Tmr.Stop();
                _NeedsToProcess = false;
                IsTimerRunning = false;
            }
            else
            {
                Tick();

                // The timeout is not checked while IsErrored is set. For example, with a 60-minute
                // timeout and a start at 10:00, the first tick finishing at or after 11:00 stops
                // the timer and sets IsTimedOut.
                if (IsTimeOutEnabled && !IsErrored)
                {
                    if (DateTime.Now.Subtract(TimerStartTime).TotalMinutes >= TimeOutMinutes)
                    {
                        Tmr.Stop();
                        _NeedsToProcess = false;
                        IsTimerRunning = false;
                        IsTimedOut = true;
                        return;
                    }
                }

                _NeedsToProcess = false;
            }
        }
        #endregion

        #region Implement IDisposable     
        // more on this pattern @ 
        // msdn.microsft.com/en-us/library/b1yfkh5e.aspx
        public void Dispose()
        {
            // this method fires when clients call dispose.
            Dispose(true);
            // its not in the finalizer queue.
            GC.SuppressFinalize(this);

        }
        ~AbstractTimer()
        {
            // destructor
            // this will be called if client creates instance but fails to dispose.
            Dispose(false);
        }
        /// <summary>
        /// Only the explicit Dispose path touches the timer. The finalizer path only marks the
        /// object as disposed, and the _Disposed flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // this method does the actual dispose work.
            // disposing is true when called from Dispose()
            // and false when called from the destructor.
            if (_Disposed) 
                return;

            // disposing can be used to determine the source of the dispose.

            if(disposing)
            {
                if(_Tmr != null)
                {
                    _Tmr.Elapsed -= Tmr_Elapsed;
                    _Tmr.Stop();
                    _Tmr.Dispose();
                }
            }

            _Disposed = true;

        }

        #endregion
    }
}
