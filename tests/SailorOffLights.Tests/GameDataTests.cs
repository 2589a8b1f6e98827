/*
 * Checks GameData's progress handling on the shared game, each test running on the fixture's game
 * thread. The tests set static progress fields, save, clear them with ResetData, load and compare.
 * They cover the isolated-storage file, the plain working-directory file, how a stage opens from
 * coins and its first level, and what ResetData and Reset clear or keep.
 */
using System.IO;
using System.IO.IsolatedStorage;
using SailorOffLights;
using XUILibrary;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class GameDataTests
    {
        private readonly GameFixture fixture;

        public GameDataTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SaveDataAndLoadDataRoundTripTheProgressFile()
        {
            fixture.Thread.Run(() =>
            {
                GameData.ResetData();
                GameData.CurrentMoney = 23;
                GameData.IsUseHelpMode = false;
                GameData.LevelGetMoney[0] = 3;
                // Level 7 gets 5 coins, a value beyond what the load keeps.
                GameData.LevelGetMoney[7] = 5;
                GameData.IsLevelLock[1] = true;
                GameData.IsLevelLock[10] = true;
                GamePlay.helpMode[3] = HelpMode.End;
                MainMenu.boxMusic.CurrentState = XUICheckBox.State.Enabled;
                GameData.SaveData();

                GameData.ResetData();
                // These three lines set values the load must overwrite: TempGetMoney to 2, the
                // music box off and IsHelpping on. The asserts expect 0, Enabled and false.
                GameData.TempGetMoney[0] = 2;
                MainMenu.boxMusic.CurrentState = XUICheckBox.State.NotEnabled;
                GamePlay.IsHelpping = true;
                GameData.LoadData();

                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    Assert.True(store.FileExists("data.txt"));
                }
                Assert.Equal(23, GameData.CurrentMoney);
                Assert.False(GameData.IsUseHelpMode);
                Assert.False(GamePlay.IsHelpping);
                Assert.Equal(3, GameData.LevelGetMoney[0]);
                Assert.Equal(3, GameData.LevelGetMoney[7]); // capped at 3
                Assert.Equal(0, GameData.TempGetMoney[0]);
                Assert.True(GameData.IsLevelLock[1]);
                Assert.False(GameData.IsLevelLock[2]);
                // Stage 0 was never set. Its terms in the theory below are 20 coins with level 10
                // open, and 23 coins with level 10 open meet them, so LoadData opens it.
                Assert.True(GameData.IsStageLock[0]);
                Assert.Equal(HelpMode.End, GamePlay.helpMode[3]);
                Assert.Equal(XUICheckBox.State.Enabled, MainMenu.boxMusic.CurrentState);
                Assert.Equal(XUICheckBox.State.NotEnabled, MainMenu.boxSound.CurrentState);

                MainMenu.boxMusic.CurrentState = XUICheckBox.State.NotEnabled;
                GameData.ResetData();
                GameData.SaveData();
            });
        }

        [Theory]
        [InlineData(20, 10, 0)]
        [InlineData(50, 20, 1)]
        [InlineData(80, 30, 2)]
        [InlineData(110, 40, 3)]
        public void ALoadedStageOpensAtItsCoinsWithItsFirstLevelOpen(int coins, int firstLevel, int stage)
        {
            // Each call does a whole save, reset and load on the game thread and hands the stage
            // flag back through the captured bool.
            bool OpensAfterLoad(int money, bool levelOpen)
            {
                bool open = false;
                fixture.Thread.Run(() =>
                {
                    GameData.ResetData();
                    GameData.CurrentMoney = money;
                    GameData.IsLevelLock[firstLevel] = levelOpen;
                    GameData.SaveData();
                    GameData.ResetData();
                    GameData.LoadData();
                    // No line sets IsStageLock, so the flag read here comes from LoadData alone.
                    open = GameData.IsStageLock[stage];
                    GameData.ResetData();
                    GameData.SaveData();
                });
                return open;
            }

            // Worked with the row (50, 20, 1): 49 coins with level 20 open stay closed, and 50
            // coins with it closed stay closed. Only 50 coins with it open opens stage 1.
            Assert.False(OpensAfterLoad(coins - 1, true));
            Assert.False(OpensAfterLoad(coins, false));
            Assert.True(OpensAfterLoad(coins, true));
        }

        [Fact]
        public void ResetDataLocksAndClearsAllWhileResetOpensAllAndKeepsTheCoins()
        {
            fixture.Thread.Run(() =>
            {
                GameData.ResetData();
                GameData.LevelGetMoney[4] = 2;
                GameData.CurrentMoney = 2;
                // Reset opens every level and stage and zeroes CurrentMoney, yet keeps the 2 in
                // LevelGetMoney[4].
                GameData.Reset();
                Assert.All(GameData.IsLevelLock, Assert.True);
                Assert.All(GameData.IsStageLock, Assert.True);
                Assert.Equal(2, GameData.LevelGetMoney[4]);
                Assert.Equal(0, GameData.CurrentMoney);

                GamePlay.helpMode[2] = HelpMode.End;
                // ResetData closes all levels and stages, zeroes every level's coins, sets help
                // pages back to None and sets the current level to 1.
                GameData.ResetData();
                Assert.All(GameData.IsLevelLock, Assert.False);
                Assert.All(GameData.IsStageLock, Assert.False);
                Assert.All(GameData.LevelGetMoney, money => Assert.Equal(0, money));
                Assert.All(GamePlay.helpMode, mode => Assert.Equal(HelpMode.None, mode));
                Assert.Equal(1, GameData.CurrentLevel);
            });
        }

        [Fact]
        public void PCSaveDataAndPCLoadDataRoundTripThePlainFile()
        {
            fixture.Thread.Run(() =>
            {
                GameData.ResetData();
                GameData.CurrentMoney = 50;
                GameData.LevelGetMoney[2] = 2;
                GameData.IsLevelLock[10] = true;
                GameData.IsLevelLock[20] = true;
                GameData.PCSaveData();

                GameData.ResetData();
                // PCLoadData reads data.txt from the working directory, which GameFixture set to
                // the run's own folder.
                GameData.PCLoadData();

                Assert.True(File.Exists("data.txt"));
                Assert.Equal(50, GameData.CurrentMoney);
                Assert.Equal(2, GameData.LevelGetMoney[2]);
                // In the first test TempGetMoney[0] loads as 0 although level 0 holds 3; here, by
                // contrast, it matches LevelGetMoney.
                Assert.Equal(2, GameData.TempGetMoney[2]);
                Assert.True(GameData.IsLevelLock[20]);
                Assert.False(GameData.IsLevelLock[21]);
                // 50 coins with levels 10 and 20 open meet stage 0 (20 coins) and stage 1 (50
                // coins), but not stage 2, which needs 80.
                Assert.True(GameData.IsStageLock[0]);
                Assert.True(GameData.IsStageLock[1]);
                Assert.False(GameData.IsStageLock[2]);
                GameData.ResetData();
            });
        }
    }
}
