using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SailorOffLights;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class ExitTests
    {
        /// <summary>
        /// MonoGame's private flag that Exit sets. Reading it shows the request, and clearing it
        /// lets the next round start fresh.
        /// </summary>
        private static readonly FieldInfo shouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);

        private readonly GameFixture fixture;

        public ExitTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Theory]
        [InlineData(MenuState.General, true)]
        [InlineData(MenuState.Settings, false)]
        public void EscapeOrBackExitsOnlyFromTheMainMenusFirstPage(MenuState page, bool exits)
        {
            foreach (bool escape in new[] { true, false })
            {
                fixture.Thread.Run(() =>
                {
                    SceneManager.SetScreen(SceneManager.GameScene.MainMenu);
                    // menuState is written directly, so the menu is on the page under test without
                    // being navigated there.
                    Finger.SetField(Finger.Get<MainMenu>(fixture), "menuState", page);
                    if (escape) SetKeys(Keys.Escape); else TouchScreen.Back(true);
                });
                fixture.Thread.Frames(1);
                fixture.Thread.Run(() =>
                {
                    if (escape) SetKeys(); else TouchScreen.Back(false);
                    // The request is only carried out by the game loop, which the tests step themselves.
                    Assert.Equal(exits, shouldExit.GetValue(fixture.Game));
                    // Clearing the flag and putting the menu back on General leave the shared game
                    // as later rounds and tests expect it.
                    shouldExit.SetValue(fixture.Game, false);
                    Finger.SetField(Finger.Get<MainMenu>(fixture), "menuState", MenuState.General);
                });
                fixture.Thread.Frames(25);
            }
        }

        [Fact]
        public void TheStartedGameExitsOnEscapeAndSavesItsProgress()
        {
            string home = Path.Combine(Path.GetTempPath(), "sailor-exit-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            string bin = AppContext.BaseDirectory.TrimEnd('/');
            // Take a base directory like repo/tests/SailorOffLights.Tests/bin/Debug/net10.0 (the
            // trailing slash trimmed so GetDirectoryName drops net10.0). Five ".." steps reach
            // repo, and the configuration folder name Debug is reused, giving
            // repo/stubs/AndroidLauncher/bin/Debug/net10.0/AndroidLauncher.dll.
            string launcher = Path.GetFullPath(Path.Combine(bin, "../../../../../stubs/AndroidLauncher/bin",
                Path.GetFileName(Path.GetDirectoryName(bin)), "net10.0/AndroidLauncher.dll"));
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + launcher + "\"") { WorkingDirectory = home };
            start.Environment["XDG_DATA_HOME"] = home;
            using (Process game = Process.Start(start))
            {
                string window = Xdotool("search --sync --pid " + game.Id).Split('\n')[0];
                // At most 30 rounds: each waits a second for the game to exit and, if it still
                // runs, sends another Escape, so a press that comes too early is simply repeated.
                for (int i = 0; i < 30 && !game.WaitForExit(1000); i++)
                {
                    // keydown and keyup go to the focused window, hence windowfocus; the 0.2 s
                    // hold spans several 1/30 s frames.
                    Xdotool("windowfocus --sync " + window + " keydown Escape sleep 0.2 keyup Escape");
                }
                Assert.True(game.HasExited);
                Assert.Equal(0, game.ExitCode);
            }
            string[] save = File.ReadAllLines(Directory.GetFiles(home, "data.txt", SearchOption.AllDirectories).Single());
            // Total, help flag, 50 records, 50 level flags, 7 help pages, music and sound boxes.
            Assert.Equal(111, save.Length);
            Assert.Equal("0", save[0]);
            Directory.Delete(home, true);
        }

        private static string Xdotool(string arguments)
        {
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { RedirectStandardOutput = true }))
            {
                string output = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return output.Trim();
            }
        }

        private static void SetKeys(params Keys[] keys)
        {
            // MonoGame's private Keyboard.SetKeys replaces the pressed set; calling it with no
            // arguments releases every key.
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new List<Keys>(keys) });
        }
    }
}
