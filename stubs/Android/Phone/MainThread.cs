// The phone's main (UI) thread, standing in for Android's main looper: work posted to it (from
// Device.BeginInvokeOnMainThread, await continuations, timers, the screen's commands) runs there one
// item at a time. When it has run out of work it lays out the screen (Screen.Layout).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Phone
{
    public static class MainThread
    {
        static readonly BlockingCollection<(Action action, bool counted)> queue = new BlockingCollection<(Action, bool)>();
        static readonly HashSet<Timer> timers = new HashSet<Timer>();
        static Thread thread;
        static volatile bool running;
        static bool laidOut = true;
        static long lastActivity;

        public static bool IsCurrent => Thread.CurrentThread == thread;

        // Work that isn't counted (animation frames, the screen's own printing) leaves the app idle.
        public static void Post(Action action, bool counted = true)
        {
            if (counted)
                Touch();
            queue.Add((action, counted));
        }

        public static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => Post(() =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                    lock (timers) timers.Remove(timer);
            }), null, Timeout.Infinite, Timeout.Infinite);
            lock (timers) timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        internal static void Touch() => Interlocked.Exchange(ref lastActivity, Environment.TickCount64);

        internal static bool Idle(int quietMs) =>
            queue.Count == 0 && !running && Environment.TickCount64 - Interlocked.Read(ref lastActivity) >= quietMs;

        internal static T Invoke<T>(Func<T> work, bool counted = true)
        {
            T result = default;
            using var done = new ManualResetEventSlim();
            Post(() =>
            {
                try { result = work(); }
                finally { done.Set(); }
            }, counted);
            done.Wait();
            return result;
        }

        // layout returns whether it changed what is shown, so that it runs again.
        internal static void Start(Func<bool> layout)
        {
            thread = new Thread(() => Loop(layout)) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        static void Loop(Func<bool> layout)
        {
            SynchronizationContext.SetSynchronizationContext(new MainContext());
            while (true)
            {
                if (queue.Count == 0 && !laidOut)
                {
                    running = true;
                    laidOut = true;
                    Run(() => laidOut = !layout());
                    if (!laidOut)
                        Touch();
                    running = false;
                    continue;
                }
                var (action, counted) = queue.Take();
                running = true;
                Run(action);
                if (counted)
                {
                    laidOut = false;
                    Touch();
                }
                running = false;
            }
        }

        // An exception that the app leaves unhandled on the main thread stops it, as on Android.
        static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Screen.Crash(e); }
        }

        class MainContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => MainThread.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsCurrent)
                    d(state);
                else
                    Invoke(() => { d(state); return 0; });
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
