// Stand-in for the phone's main (UI) thread: one thread running queued work, with its SynchronizationContext.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Melretix.Host
{
    /// <summary>
    /// Runs posted work one item at a time on its own thread. It is that thread's
    /// SynchronizationContext, so awaits in app code come back to it, and it counts the async-void
    /// operations still running (async void methods report start and end to their context).
    /// </summary>
    public sealed class MainThread : SynchronizationContext
    {
        readonly Queue<Action> queue = new Queue<Action>();
        readonly List<Exception> errors = new List<Exception>();
        readonly Thread thread;
        bool stopped;
        bool busy;
        int outstanding;
        long lastWork = Environment.TickCount64;

        public MainThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        /// <summary>Async-void operations started on this thread and not finished yet.</summary>
        public int Outstanding => Volatile.Read(ref outstanding);

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        public override void OperationStarted() => Interlocked.Increment(ref outstanding);

        public override void OperationCompleted() => Interlocked.Decrement(ref outstanding);

        public override SynchronizationContext CreateCopy() => this;

        public void Enqueue(Action action)
        {
            lock (queue)
            {
                if (stopped)
                {
                    return;
                }
                queue.Enqueue(action);
                Monitor.Pulse(queue);
            }
        }

        /// <summary>Runs the action on this thread and waits for it; its exception is rethrown here.</summary>
        public void Invoke(Action action)
        {
            if (IsCurrent)
            {
                action();
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>True when nothing is queued or running; quietMs is the time since the last item ended.</summary>
        public bool IsIdle(out long quietMs)
        {
            lock (queue)
            {
                quietMs = Environment.TickCount64 - lastWork;
                return queue.Count == 0 && !busy;
            }
        }

        /// <summary>Exceptions that escaped app code on this thread since the last call.</summary>
        public List<Exception> TakeErrors()
        {
            lock (errors)
            {
                var list = new List<Exception>(errors);
                errors.Clear();
                return list;
            }
        }

        public void Stop()
        {
            lock (queue)
            {
                stopped = true;
                queue.Clear();
                Monitor.Pulse(queue);
            }
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action action;
                lock (queue)
                {
                    while (queue.Count == 0 && !stopped)
                    {
                        Monitor.Wait(queue);
                    }
                    if (stopped)
                    {
                        return;
                    }
                    action = queue.Dequeue();
                    busy = true;
                }
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    lock (errors)
                    {
                        errors.Add(e);
                    }
                }
                lock (queue)
                {
                    busy = false;
                    lastWork = Environment.TickCount64;
                }
            }
        }
    }
}
