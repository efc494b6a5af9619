/*
 * Event data that carries a single value of any type; the alert view models use it to pass an
 * alert ID string to listeners.
 */
using System;

namespace QBProActiveView.AlertsEngine
{
    public class EventArgsString<T> : EventArgs
    {
        public T Value { get; set; }

        public EventArgsString(T input)
        {
            Value = input;
        }
    }
}
