using System;
using System.Collections.Concurrent;
using System.Reflection;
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
        private static readonly MethodInfo doUpdate = typeof(Game).GetMethod("DoUpdate", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly MethodInfo doDraw = typeof(Game).GetMethod("DoDraw", BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly Thread thread;
        private readonly GameTime time = new GameTime();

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

        /// <summary>
        /// Runs frames of the game: each one update and one draw, its fixed step (1/30 s) of game
        /// time apart, whatever the wall clock does meanwhile.
        /// </summary>
        public void Frames(int count)
        {
            Run(() =>
            {
                for (int i = 0; i < count; i++)
                {
                    time.ElapsedGameTime = Game.TargetElapsedTime;
                    time.TotalGameTime += Game.TargetElapsedTime;
                    doUpdate.Invoke(Game, new object[] { time });
                    doDraw.Invoke(Game, new object[] { time });
                }
            });
        }

        public void Dispose()
        {
            work.CompleteAdding();
        }
    }
}
