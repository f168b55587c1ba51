/*
 * Carries an elapsed run time as a TimeSpan plus a Filter text. Only the full constructor sets
 * Filter, which otherwise stays null, and propertyName is never filled in automatically.
 */
using System;
using Belrador.MVVM.Events;

namespace FenbeTia.Infrastructure.Events
{
    public class InstrumentRunTimeElapsedChangedEventArgs : GenericChangedEventArgs<TimeSpan>
    {
        public InstrumentRunTimeElapsedChangedEventArgs() :base()
        {
        }

        public InstrumentRunTimeElapsedChangedEventArgs(TimeSpan value, string filter, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
            Filter = filter;
        }

        public string Filter { get; private set; }
    }
}
