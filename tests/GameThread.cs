using System;
using System.Collections.Concurrent;
using System.Threading;
using Microsoft.Xna.Framework;

namespace Tests
{
    /// <summary>
    /// Hosts the one Game of a test process on a thread of its own (its GL context is bound to
    /// that thread) and runs each test's game work there.
    /// </summary>
    public class GameThread : IDisposable
    {
        private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private readonly Thread thread;

        public Game Game { get; private set; }

        public GameThread(Func<Game> create)
        {
            thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.Start();
            Run(() => Game = create());
        }

        /// <summary>Runs action on the game's thread and waits for it; its exception is rethrown here.</summary>
        public void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
            {
                throw new AggregateException(error);
            }
        }

        /// <summary>Runs frames of the game (update and draw, at its own frame rate).</summary>
        public void Frames(int count)
        {
            Run(() =>
            {
                for (int i = 0; i < count; i++)
                {
                    Game.RunOneFrame();
                }
            });
        }

        public void Dispose()
        {
            work.CompleteAdding();
        }
    }
}
