// Part of the stand-in for Xamarin.Forms.Platform.Android (see HeadlessPlatform.cs): the main thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The stand-in's "UI thread": a queue that only runs when the host pumps it (RunPending / AdvanceTime /
    /// RunUntil), on the thread that created it. Also the SynchronizationContext of that thread, so `await`
    /// continuations come back to it as they would on a device. Device.StartTimer and the animation
    /// ticker run on a virtual clock that only moves in AdvanceTime.
    /// </summary>
    public sealed class HeadlessMainThread : SynchronizationContext
    {
        sealed class VirtualTimer { public TimeSpan Due, Interval; public Func<bool> Callback; public long Seq; }

        readonly object _gate = new object();
        readonly Queue<Action> _queue = new Queue<Action>();
        readonly List<VirtualTimer> _timers = new List<VirtualTimer>();
        long _seq;

        public HeadlessMainThread() { Thread = Thread.CurrentThread; }

        public Thread Thread { get; }
        public bool IsCurrent => Thread.CurrentThread == Thread;
        /// <summary>Virtual time since start; moves only in <see cref="AdvanceTime"/>.</summary>
        public TimeSpan Now { get; private set; }

        public void Enqueue(Action action)
        {
            lock (_gate) { _queue.Enqueue(action); Monitor.PulseAll(_gate); }
        }

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent) { d(state); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) throw new InvalidOperationException("Send failed on the main thread", error);
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs queued work (and work it queues) until the queue is empty. Exceptions propagate.</summary>
        public int RunPending()
        {
            CheckThread();
            int n = 0;
            while (true)
            {
                Action next;
                lock (_gate)
                {
                    if (_queue.Count == 0) return n;
                    next = _queue.Dequeue();
                }
                n++;
                next();
            }
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            if (interval < TimeSpan.FromMilliseconds(1)) interval = TimeSpan.FromMilliseconds(1);
            lock (_gate) _timers.Add(new VirtualTimer { Due = Now + interval, Interval = interval, Callback = callback, Seq = _seq++ });
        }

        /// <summary>Moves the virtual clock, firing due timers in order and draining the queue in between.</summary>
        public void AdvanceTime(TimeSpan by)
        {
            CheckThread();
            var end = Now + by;
            RunPending();
            while (true)
            {
                VirtualTimer next = null;
                lock (_gate)
                {
                    foreach (var t in _timers)
                        if (t.Due <= end && (next == null || t.Due < next.Due || (t.Due == next.Due && t.Seq < next.Seq)))
                            next = t;
                    if (next == null) break;
                    _timers.Remove(next);
                }
                Now = next.Due;
                if (next.Callback())
                {
                    next.Due = Now + next.Interval;
                    next.Seq = _seq++;
                    lock (_gate) _timers.Add(next);
                }
                RunPending();
            }
            Now = end;
            RunPending();
        }

        /// <summary>Pumps the queue until the condition holds, waiting (real time) for work posted from other threads.</summary>
        public bool RunUntil(Func<bool> condition, TimeSpan timeout)
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                RunPending();
                if (condition()) return true;
                var left = timeout - clock.Elapsed;
                if (left <= TimeSpan.Zero) return false;
                lock (_gate)
                    if (_queue.Count == 0)
                        Monitor.Wait(_gate, left < TimeSpan.FromMilliseconds(50) ? left : TimeSpan.FromMilliseconds(50));
            }
        }

        void CheckThread()
        {
            if (!IsCurrent) throw new InvalidOperationException("Pump the headless main thread from the thread that created it.");
        }
    }
}
