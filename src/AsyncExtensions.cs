/*
 * Turns the next raising of a named event into a Task. Reflection finds the event on the object's
 * type or a base type and attaches a one-shot handler. That handler removes itself on its first
 * call and completes the task with the event args cast to T.
 */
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
            // Events are looked up by their name, climbing to the
            // base types until one matches.
            var ev = type.GetEvent(eventName);
            var et = type.GetEvents(BindingFlags.GetProperty);

            // If no type declares the event, an ArgumentException is thrown.
            while (ev == null && type.GetTypeInfo().BaseType != null)
            {
                type = type.GetTypeInfo().BaseType;
                ev = type.GetEvent(eventName);
                et = type.GetEvents(BindingFlags.GetProperty);
            }

            if (ev == null)
                throw new ArgumentException("Event not found: " + eventName, nameof(eventName));

            Delegate handler = null;
            EventHandler callback;
            callback = (sender, e) => {
                ev.RemoveEventHandler(eventSource, handler);
                tcs.SetResult((T)e);
            };
            // Rebinds the lambda's method and target to the event's own delegate type, so events
            // declared with a specific handler type can be subscribed.
            handler = callback.GetMethodInfo().CreateDelegate(ev.EventHandlerType, callback.Target);

            ev.AddEventHandler(eventSource, handler);

            return tcs.Task;
        }
    }
}
