// Stand-in for the Android platform (Mono.Android): the device's UI thread — one thread, a queue, and its SynchronizationContext.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.Host
{
    /// <summary>
    /// The app's main thread. Work posted to it runs one item at a time in order; it is the
    /// thread's SynchronizationContext, so an await started on it continues on it. An exception
    /// escaping an item goes to the device and the thread goes on.
    /// </summary>
    internal sealed class UiThread : SynchronizationContext
    {
        readonly object gate = new object();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly Thread thread;
        readonly Action<Exception> onUncaught;
        readonly Stopwatch clock = Stopwatch.StartNew();
        bool busy;
        bool stopped;
        long lastWorkMs;

        public UiThread(Action<Exception> onUncaught)
        {
            this.onUncaught = onUncaught;
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrent
        {
            get { return Thread.CurrentThread == thread; }
        }

        public void Post(Action action)
        {
            lock (gate)
            {
                if (stopped)
                    return;
                queue.Enqueue(action);
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Runs the action now when called on the UI thread, else queues it (Activity.RunOnUiThread).</summary>
        public void RunOrPost(Action action)
        {
            if (IsCurrent)
                action();
            else
                Post(action);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent)
                d(state);
            else
                Invoke(() => d(state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>
        /// Runs the function on the UI thread and waits for it. An exception it throws is the
        /// app's: it is reported as uncaught and the default is returned.
        /// </summary>
        public T Invoke<T>(Func<T> function)
        {
            if (IsCurrent)
                return function();
            T result = default(T);
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        result = function();
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                while (!done.Wait(100))
                {
                    lock (gate)
                        if (stopped)
                            break;
                }
            }
            return result;
        }

        public void Invoke(Action action)
        {
            Invoke<object>(() => { action(); return null; });
        }

        /// <summary>
        /// Waits until the queue has been empty and the thread idle for the settle time (so that
        /// delays and background threads that post results are waited for), or the cap is reached.
        /// </summary>
        public bool WaitIdle(int settleMs, int capMs)
        {
            long start = clock.ElapsedMilliseconds;
            lock (gate)
            {
                while (true)
                {
                    long now = clock.ElapsedMilliseconds;
                    if (stopped)
                        return true;
                    bool idle = queue.Count == 0 && !busy;
                    if (idle && now - lastWorkMs >= settleMs)
                        return true;
                    if (now - start >= capMs)
                        return false;
                    long wait = idle ? settleMs - (now - lastWorkMs) : 20;
                    Monitor.Wait(gate, (int)Math.Max(1, Math.Min(wait, 50)));
                }
            }
        }

        public void Stop()
        {
            lock (gate)
            {
                stopped = true;
                queue.Clear();
                Monitor.PulseAll(gate);
            }
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action action;
                lock (gate)
                {
                    while (queue.Count == 0 && !stopped)
                        Monitor.Wait(gate);
                    if (stopped)
                        return;
                    action = queue.Dequeue();
                    busy = true;
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    onUncaught(e);
                }
                finally
                {
                    // Anything the item left as the current context is put back: the UI thread
                    // always runs with its own.
                    SetSynchronizationContext(this);
                    lock (gate)
                    {
                        busy = false;
                        lastWorkMs = clock.ElapsedMilliseconds;
                        Monitor.PulseAll(gate);
                    }
                }
            }
        }
    }
}
