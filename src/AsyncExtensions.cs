using System;
using System.Reflection;
using System.Threading.Tasks;

namespace uk.co.RenbeFen
{
    public static class AsyncExtensions
    {
        public static Task<T> GetEventAsync<T>(this object eventSource, string eventName) where T : EventArgs
        {
            var tcs = new TaskCompletionSource<T>();

            var type = eventSource.GetType();
            // Events are looked up by the type's full name plus the event name, climbing to the
            // base types until one matches.
            var ev = type.GetEvent(type.FullName + "." + eventName);
            var et = type.GetEvents(BindingFlags.GetProperty);

            // If no type declares the event, type becomes null and the next GetEvent call throws.
            while (ev == null && type != null)
            {
                type = type.GetTypeInfo().BaseType;
                ev = type.GetEvent(type.FullName + "." + eventName);
                et = type.GetEvents(BindingFlags.GetProperty);
            }

            EventHandler handler = null;
            // The handler removes itself before completing, so the task finishes on the first
            // raise only; the cast to T throws if the args are of another type.
            handler = (sender, e) => {
                ev.RemoveEventHandler(eventSource, handler);
                tcs.SetResult((T)e);
            };

            ev.AddEventHandler(eventSource, handler);

            return tcs.Task;
        }
    }
}
