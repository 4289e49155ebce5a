// Stand-in for Android's main-thread looper and Handler: a queue of timed messages that the device runs on its
// main thread. The looper's SynchronizationContext sends await continuations to the queue and counts running
// async void methods, so RunUntilIdle returns only when the queue, its timers and those methods are done.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public sealed class Looper
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        readonly object gate = new object();
        readonly List<(long due, long seq, Action action)> queue = new List<(long, long, Action)>();
        long seq;
        int operations;

        Looper()
        {
            SynchronizationContext = new LooperSynchronizationContext(this);
        }

        public static Looper MainLooper { get; } = new Looper();

        public static long UptimeMillis => clock.ElapsedMilliseconds;

        public Thread Thread { get; private set; }

        public SynchronizationContext SynchronizationContext { get; }

        public bool IsCurrentThread => Thread == System.Threading.Thread.CurrentThread;

        /// <summary>Makes the calling thread the main thread that runs this looper.</summary>
        public void Prepare()
        {
            Thread = System.Threading.Thread.CurrentThread;
            System.Threading.SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
        }

        internal void Enqueue(Action action, long delayMillis)
        {
            lock (gate)
            {
                queue.Add((UptimeMillis + Math.Max(0, delayMillis), seq++, action));
                Monitor.PulseAll(gate);
            }
        }

        void OperationChanged(int delta)
        {
            lock (gate)
            {
                operations += delta;
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>
        /// Runs messages as they fall due until nothing is queued and no async void method is running, or until
        /// the time limit passes; returns false when it stopped at the limit.
        /// </summary>
        public bool RunUntilIdle(int timeoutMillis = 20000)
        {
            long limit = UptimeMillis + timeoutMillis;
            while (true)
            {
                Action next = null;
                lock (gate)
                {
                    if (queue.Count == 0 && operations <= 0)
                        return true;
                    long now = UptimeMillis;
                    if (now > limit)
                        return false;
                    int index = -1;
                    for (int i = 0; i < queue.Count; i++)
                        if (queue[i].due <= now && (index < 0 || queue[i].seq < queue[index].seq))
                            index = i;
                    if (index >= 0)
                    {
                        next = queue[index].action;
                        queue.RemoveAt(index);
                    }
                    else
                    {
                        long wait = limit - now;
                        foreach (var m in queue)
                            wait = Math.Min(wait, m.due - now);
                        Monitor.Wait(gate, (int)Math.Max(1, wait));
                    }
                }
                next?.Invoke();
            }
        }

        sealed class LooperSynchronizationContext : SynchronizationContext
        {
            readonly Looper looper;

            public LooperSynchronizationContext(Looper looper)
            {
                this.looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => looper.Enqueue(() => d(state), 0);

            public override void Send(SendOrPostCallback d, object state)
            {
                if (looper.IsCurrentThread)
                    d(state);
                else
                    using (var done = new ManualResetEventSlim())
                    {
                        looper.Enqueue(() => { try { d(state); } finally { done.Set(); } }, 0);
                        done.Wait();
                    }
            }

            public override void OperationStarted() => looper.OperationChanged(1);

            public override void OperationCompleted() => looper.OperationChanged(-1);

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler
    {
        readonly Looper looper;

        public Handler(Looper looper)
        {
            this.looper = looper;
        }

        public bool Post(Action action)
        {
            looper.Enqueue(action, 0);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Enqueue(action, delayMillis);
            return true;
        }
    }
}
