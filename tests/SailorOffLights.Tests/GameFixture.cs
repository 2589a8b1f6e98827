using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using SailorOffLights;
using SailorOffLights_Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The one GameMain of the test run, created as Activity1 creates it, on the stand-in's
    /// portrait screen, with its save file in a folder of its own.
    /// </summary>
    public class GameFixture : IDisposable
    {
        private readonly string home = Path.Combine(Path.GetTempPath(), "sailor-tests-" + Guid.NewGuid().ToString("N"));

        public GameThread Thread { get; }

        public GameMain Game => (GameMain)Thread.Game;

        /// <summary>The scene the game shows, and the song it plays, after its first frame.</summary>
        public SceneManager.GameScene StartScene { get; private set; }
        public Song StartSong { get; private set; }

        public GameFixture()
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            Directory.SetCurrentDirectory(home);

            Thread = new GameThread(() =>
            {
                Activity1 activity = new Activity1();
                Microsoft.Xna.Framework.Game.Activity = activity;
                GameMain game = new GameMain();
                activity.SetContentView(game.Window);
                game.RunOneFrame();
                StartScene = SceneManager.CurrentScene;
                StartSong = MediaPlayer.Queue.ActiveSong;
                return game;
            });
        }

        public void Dispose()
        {
            Thread.Dispose();
            Directory.Delete(home, true);
        }
    }

    /// <summary>Tests that take the game to other scenes; each leaves it on its first scene for the tests that follow.</summary>
    public abstract class SceneTests : IDisposable
    {
        protected readonly GameFixture fixture;

        protected SceneTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        public void Dispose()
        {
            fixture.Thread.Run(() => SceneManager.SetScreen(SceneManager.GameScene.MainMenu));
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
