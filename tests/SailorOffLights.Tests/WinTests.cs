/*
 * Plays level runs through the Finger helpers: enter a level, take coins, reach the anchor. It
 * then checks the win screen's drawn coins, the per-level record in GameData.LevelGetMoney, the
 * CurrentMoney total, and the Replay, Next level and Go back buttons. It also checks the in-play
 * Reset and the pause menu. Records on other levels are seeded with RecordsElsewhere before a run,
 * so the total can be checked as a sum. Each button tap is followed by Finger.Fade before the next
 * assertion, since scene changes happen only after the fade.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using SailorOffLights;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class WinTests : SceneTests
    {
        public WinTests(GameFixture fixture)
            : base(fixture)
        {
        }

        /// <summary>
        /// Samples one pixel at each of the three coin slots on row 818 (x 332, 766 and 1194) and
        /// compares it with the colour of the Win/money art. The first count slots must match and
        /// the rest must not. For count 2, slots 0 and 1 match and slot 2 differs.
        /// </summary>
        private void AssertWinCoins(int count)
        {
            Color coin = Finger.Art(fixture, "Win/money");
            for (int i = 0; i < 3; i++)
            {
                Color drawn = Finger.Pixel(fixture, new[] { 332, 766, 1194 }[i], 818);
                if (i < count) Assert.Equal(coin, drawn); else Assert.NotEqual(coin, drawn);
            }
        }

        /// <summary>Saved records on levels other than this one, adding up to coins.</summary>
        private void RecordsElsewhere(int level, int coins)
        {
            fixture.Thread.Run(() =>
            {
                // Fills levels upward from index 0, skipping index level - 1, until the coins run
                // out. Worked for level 1 with 7 coins: index 0 is skipped, indexes 1 and 2 get 3
                // each, and index 3 gets 1. A count of 0 or less writes nothing.
                for (int i = 0; coins > 0; i++)
                {
                    if (i != level - 1)
                    {
                        // Each level takes at most 3 coins, so the seeded records stay within the
                        // cap.
                        GameData.LevelGetMoney[i] = (byte)System.Math.Min(3, coins);
                        coins -= GameData.LevelGetMoney[i];
                    }
                }
            });
        }

        [Fact]
        public void WinScreenShowsTheRunsCoinsSavesTheRecordAndReplaysNextsAndGoesBack()
        {
            Finger.EnterLevel(fixture, 1);
            Finger.TakeCoins(fixture, 2);
            Finger.ReachAnchor(fixture);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(GameState.Pass, GamePlay.GameState);
                Assert.Equal(2, GameData.LevelGetMoney[0]);
                Assert.Equal(2, GameData.CurrentMoney);
                Assert.True(GameData.IsLevelLock[1]);
            });
            AssertWinCoins(2);

            Finger.Tap(fixture, 768, 1650); // Replay
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(GameState.Start, GamePlay.GameState));
            // The replay takes 3 coins after a 2-coin record. The total becomes 3, not 5, so
            // CurrentMoney sums the records rather than the runs.
            Finger.TakeCoins(fixture, 3);
            Finger.ReachAnchor(fixture);
            AssertWinCoins(3);
            fixture.Thread.Run(() => Assert.Equal(3, GameData.CurrentMoney));

            Finger.Tap(fixture, 1068, 1650); // Next level
            Finger.Fade(fixture);
            fixture.Thread.Run(() => Assert.Equal(2, GameData.CurrentLevel));
            // No coins are taken on level 2, so no slot shows a coin.
            Finger.ReachAnchor(fixture);
            AssertWinCoins(0);

            Finger.Tap(fixture, 1368, 1650); // Go back
            Finger.Fade(fixture);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(SceneManager.GameScene.LevelSelect, SceneManager.CurrentScene);
                // Going back lands on stage One, the stage of the levels just played.
                Assert.Equal(StageSelect.One, LevelSelect.stageSelect);
                Assert.Equal(3, GameData.CurrentMoney);
                Assert.True(GameData.IsLevelLock[2]);
            });
        }
    
        [Fact]
        public void DyingAfterTakingCoinsDoesNotCountThemOnTheWinScreen()
        {
            Finger.EnterLevel(fixture, 1);
            Finger.TakeCoins(fixture, 2);
            fixture.Thread.Run(() =>
            {
                // Hurt plus IsDie kills the sailor, and one frame lets the game handle it. Only
                // the coin taken after the death appears on the win screen and in the record.
                LevelData.Player.StateAnimation = StateAnimation.Hurt;
                LevelData.Player.IsDie = true;
            });
            fixture.Thread.Frames(1);
            Finger.TakeCoins(fixture, 1);
            Finger.ReachAnchor(fixture);
            AssertWinCoins(1);
            fixture.Thread.Run(() => Assert.Equal(1, GameData.LevelGetMoney[0]));
        }

        [Theory]
        [InlineData(2, 0, 1, 2)] // the best run is kept
        [InlineData(1, 0, 3, 3)]
        [InlineData(0, 2, 3, 3)] // coins left over from before count at most 3
        public void ALevelsRecordIsItsBestRunCappedAtThreeAndTheTotalSumsTheRecords(int record, int leftover, int coins, int expected)
        {
            Finger.EnterLevel(fixture, 1);
            RecordsElsewhere(1, 7);
            fixture.Thread.Run(() =>
            {
                GameData.LevelGetMoney[0] = (byte)record;
                GameData.TempGetMoney[0] = (byte)leftover;
            });
            Finger.TakeCoins(fixture, coins);
            Finger.ReachAnchor(fixture);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(expected, GameData.LevelGetMoney[0]);
                Assert.Equal(expected + 7, GameData.CurrentMoney);
            });
        }

        [Fact]
        public void ReplayingAWonLevelFromTheGridDoesNotAddItsCoinsTwice()
        {
            Finger.EnterLevel(fixture, 1);
            Finger.TakeCoins(fixture, 3);
            Finger.ReachAnchor(fixture);
            Finger.Tap(fixture, 1068, 1650); // Next level
            Finger.Fade(fixture);
            // Pause then Go back leads to the level grid, where (228, 908) is the level 1 cell.
            Finger.Tap(fixture, 1408, 90); // Pause
            Finger.Tap(fixture, 1200, 1200); // Go back
            Finger.Fade(fixture);
            Finger.Tap(fixture, 228, 908); // level 1
            Finger.Fade(fixture);
            Finger.TakeCoins(fixture, 3);
            Finger.ReachAnchor(fixture);
            fixture.Thread.Run(() =>
            {
                // A second 3-coin win leaves both the record and the total at 3.
                Assert.Equal(3, GameData.LevelGetMoney[0]);
                Assert.Equal(3, GameData.CurrentMoney);
            });
        }

        [Theory]
        [InlineData(10, 16, SceneManager.GameScene.LevelSelect, 10)] // 19 coins: stage 2 stays shut
        [InlineData(10, 17, SceneManager.GameScene.GamePlay, 11)]
        [InlineData(20, 46, SceneManager.GameScene.LevelSelect, 20)]
        [InlineData(40, 107, SceneManager.GameScene.GamePlay, 41)]
        [InlineData(50, 147, SceneManager.GameScene.LevelSelect, 50)] // there is no level 51
        public void NextLevelIsHeldBackAtTheStageGatesAndAfterTheLastLevel(int level, int elsewhere, SceneManager.GameScene scene, int current)
        {
            Finger.EnterLevel(fixture, level);
            RecordsElsewhere(level, elsewhere);
            Finger.TakeCoins(fixture, 3);
            Finger.ReachAnchor(fixture);
            Finger.Tap(fixture, 1068, 1650); // Next level
            Finger.Fade(fixture);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(scene, SceneManager.CurrentScene);
                Assert.Equal(current, GameData.CurrentLevel);
                // The stage is the finished level's: (level - 1) / 10 + 1. So level 10 gives One,
                // and level 40 gives 4 even though level 41 is now playing.
                Assert.Equal((StageSelect)((level - 1) / 10 + 1), LevelSelect.stageSelect);
            });
        }
    
        [Fact]
        public void InPlayResetRestartsAndPauseMenuResumesRestartsAndGoesBack()
        {
            Finger.EnterLevel(fixture, 2);
            Finger.TakeCoins(fixture, 1);
            // Reset fades and restarts the level: the eaten count returns to 0 and the first coin
            // shows again.
            Finger.Tap(fixture, 1308, 80); // Reset
            Finger.Fade(fixture);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(0, LevelData.EatNumber);
                Assert.True(LevelData.Money[0].Visible);
            });

            Finger.TakeCoins(fixture, 1);
            Finger.Tap(fixture, 1408, 90); // Pause
            fixture.Thread.Run(() =>
            {
                Assert.Equal(GameState.Pause, GamePlay.GameState);
                // Pausing also pauses MediaPlayer, and resuming plays it again.
                Assert.Equal(MediaState.Paused, MediaPlayer.State);
            });
            Finger.Tap(fixture, 760, 980); // Resume
            fixture.Thread.Run(() =>
            {
                Assert.Equal(GameState.Start, GamePlay.GameState);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                // Resume keeps the run, so the one coin taken before the pause still counts.
                Assert.Equal(1, LevelData.EatNumber);
            });

            // The Back key pauses, and on the pause menu resumes.
            Finger.Back(fixture);
            // The Back key toggles: the first press pauses, the second resumes from the pause
            // menu.
            fixture.Thread.Run(() => Assert.Equal(GameState.Pause, GamePlay.GameState));
            Finger.Back(fixture);
            fixture.Thread.Run(() => Assert.Equal(GameState.Start, GamePlay.GameState));

            Finger.Tap(fixture, 1408, 90);
            Finger.Tap(fixture, 320, 1200); // Restart
            Finger.Fade(fixture);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(GameState.Start, GamePlay.GameState);
                // Restart, unlike Resume, clears the eaten coins and plays the music again.
                Assert.Equal(0, LevelData.EatNumber);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            });

            Finger.Tap(fixture, 1408, 90);
            Finger.Tap(fixture, 1200, 1200); // Go back
            Finger.Fade(fixture);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(SceneManager.GameScene.LevelSelect, SceneManager.CurrentScene);
                Assert.Equal(StageSelect.One, LevelSelect.stageSelect);
                // Going back switches the music to bgm[0], the song the game starts with.
                Assert.Same(LevelData.bgm[0], MediaPlayer.Queue.ActiveSong);
            });
        }
    }
}
