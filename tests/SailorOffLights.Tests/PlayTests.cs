using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using SailorOffLights;
using XUILibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Playing a level: the light, the sailor and what he meets on the map.
    /// </summary>
    [Collection("Game")]
    public class PlayTests
    {
        private readonly GameFixture fixture;

        public PlayTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        // ---- helpers (run on the game thread) ----

        /// <summary>
        /// Opens a level as a tap on the level grid does: GamePlay's state was reset when the
        /// player left it, SetLevelData sets the level up, and the scene switches to GamePlay once
        /// the fade is over. The tutorial pages are taken as already seen unless help is kept.
        /// </summary>
        internal static void StartLevel(GameFixture fixture, int level, bool keepHelp = false)
        {
            fixture.Thread.Run(() =>
            {
                if (!keepHelp)
                {
                    for (int i = 0; i < GamePlay.helpMode.Length; i++)
                    {
                        GamePlay.helpMode[i] = HelpMode.End;
                    }
                    GamePlay.IsHelpping = false;
                }
                GamePlay gamePlay = fixture.Game.Components.OfType<GamePlay>().Single();
                typeof(GamePlay).GetMethod("Reset", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gamePlay, null);
                GameData.TempGetMoney[level - 1] = 0;
                LevelData.SetLevelData(level);
                SceneManager.TransformEffect.CurrentState = TransformEffect.TransformState.Complete;
                SceneManager.SetScreen(SceneManager.GameScene.GamePlay);
                GamePlay.GameState = GameState.Start;
                LevelData.Player.TouchNumber = 0;
                // No catching up on the time the test spent outside the game's frames.
                fixture.Game.ResetElapsedTime();
            });
        }

        /// <summary>A finger tap at a design point (1536x2048 space): press, a frame, lift, a frame.</summary>
        internal static void Tap(GameFixture fixture, Vector2 design)
        {
            Vector2 screen = Vector2.Zero;
            fixture.Thread.Run(() =>
            {
                screen = new Vector2(design.X * GameSettings.SCREEN_SCALE_X, design.Y * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange);
                TouchScreen.Touch(TouchLocationState.Pressed, screen);
            });
            fixture.Thread.Frames(1);
            fixture.Thread.Run(() => TouchScreen.Touch(TouchLocationState.Released, screen));
            fixture.Thread.Frames(1);
        }

        /// <summary>The middle of the light box (drawn at 1252,1770, 260 design units square).</summary>
        internal static readonly Vector2 Light = new Vector2(1382, 1900);

        /// <summary>The middle of the sailor's 154x220 box, in design units.</summary>
        private Vector2 Sailor()
        {
            Vector2 p = Vector2.Zero;
            fixture.Thread.Run(() => p = new Vector2(LevelData.Player.X / GameSettings.SCREEN_SCALE_X + 77,
                (LevelData.Player.Y - GameMain.tempRange) / GameSettings.SCREEN_SCALE_Y + 110));
            return p;
        }

        /// <summary>Puts the sailor, walking, at a design point as the level data places him.</summary>
        private void PlaceWalking(float x, float y, Direction direction)
        {
            fixture.Thread.Run(() =>
            {
                LevelData.Player.Position = new Vector2(x * GameSettings.SCREEN_SCALE_X, y * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange);
                LevelData.Player.Direction = direction;
                LevelData.Player.IsStart = true;
                LevelData.Player.StateAnimation = StateAnimation.Walk;
            });
        }

        /// <summary>Runs frames until the condition holds (or the limit is reached); returns whether it held.</summary>
        internal static bool FramesUntil(GameFixture fixture, Func<bool> condition, int limit)
        {
            for (int i = 0; i < limit; i++)
            {
                bool done = false;
                fixture.Thread.Run(() => done = condition());
                if (done)
                {
                    return true;
                }
                fixture.Thread.Frames(1);
            }
            bool last = false;
            fixture.Thread.Run(() => last = condition());
            return last;
        }

        // ---- playing a level ----

        [Fact]
        public void TappingTheLightStartsTheSailorAndLevelOneIsWonWithItsThreeCoins()
        {
            StartLevel(fixture, 1);
            fixture.Thread.Frames(2);

            // The first tap starts him; its release also switches the light and turns him.
            Tap(fixture, Light);
            fixture.Thread.Run(() =>
            {
                Assert.True(LevelData.Player.IsStart);
                Assert.Equal(StateAnimation.Walk, LevelData.Player.StateAnimation);
                Assert.Equal(XUICheckBox.State.NotEnabled, LevelManager.boxLight.CurrentState);
                Assert.Equal(Direction.Right, LevelData.Player.Direction);
            });

            // The second tap switches the light back and sends him up the corridor.
            Tap(fixture, Light);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(XUICheckBox.State.Enabled, LevelManager.boxLight.CurrentState);
                Assert.Equal(Direction.Up, LevelData.Player.Direction);
                Assert.Equal(1, LevelData.SwitchNumber);
            });

            Assert.True(FramesUntil(fixture, () => GamePlay.GameState == GameState.Win, 150));
            fixture.Thread.Run(() =>
            {
                Assert.Equal(3, LevelData.EatNumber);
                Assert.Equal(3, GameData.TempGetMoney[0]);
                Assert.Equal(StateAnimation.Win, LevelData.Player.StateAnimation);
            });
        }

        [Fact]
        public void EveryLevelStartTurnsTheSailorTheSameWay()
        {
            // The first turns of a level do not depend on what was played before it.
            for (int run = 0; run < 2; run++)
            {
                StartLevel(fixture, 2);
                fixture.Thread.Frames(1);
                Tap(fixture, Light);
                fixture.Thread.Run(() => Assert.Equal(Direction.Right, LevelData.Player.Direction));
            }
        }

        [Fact]
        public void AWallStopsTheSailorAndHeTurnsBackAfterAPause()
        {
            StartLevel(fixture, 1);
            // Below level 1's top wall, left of the anchor, walking up.
            PlaceWalking(450, 150, Direction.Up);
            Assert.True(FramesUntil(fixture, () => LevelData.Player.StateAnimation == StateAnimation.Collide, 10));
            float y = 0;
            fixture.Thread.Run(() => y = LevelData.Player.Y);
            fixture.Thread.Frames(5);
            fixture.Thread.Run(() => Assert.Equal(y, LevelData.Player.Y));

            Assert.True(FramesUntil(fixture, () => LevelData.Player.StateAnimation == StateAnimation.Walk, 60));
            fixture.Thread.Run(() => Assert.Equal(Direction.Down, LevelData.Player.Direction));
        }

        [Theory]
        [InlineData(31, 800, 580, StateAnimation.Slip)]     // water at (811, 700)
        [InlineData(11, 480, 1600, StateAnimation.Trans)]   // red teleport at (456, 1580)
        [InlineData(17, 1240, 1040, StateAnimation.Trans)]  // blue teleport at (1215, 1031)
        [InlineData(14, 1148, 650, StateAnimation.Collide)] // the triangle with a corner at (1225, 736)
        [InlineData(25, 200, 950, StateAnimation.Collide)]  // level 25's dark wall, a wall while the light is in its start state
        public void WhatTheSailorWalksIntoChangesHisWalk(int level, float x, float y, StateAnimation expected)
        {
            StartLevel(fixture, level);
            PlaceWalking(x, y, Direction.Up);
            fixture.Thread.Frames(1);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(expected, LevelData.Player.StateAnimation);
                if (expected == StateAnimation.Slip)
                {
                    Assert.True(LevelData.Player.IsSpeedUp);
                }
                if (expected == StateAnimation.Trans)
                {
                    // Sent to the teleport's exit, facing down.
                    Teleport teleport = (level == 17 ? LevelData.TeleportBlue : LevelData.Teleport)[0];
                    Assert.Equal(teleport.TargetPoint, LevelData.Player.Position);
                    Assert.Equal(Direction.Down, LevelData.Player.Direction);
                }
            });
        }

        [Theory]
        [InlineData(390)]  // against level 1's left wall
        [InlineData(980)]  // against level 1's right wall, the last border of the level
        public void TheLightTakesNoTapWhileTheSailorTouchesAWall(float x)
        {
            StartLevel(fixture, 1);
            PlaceWalking(x, 1000, Direction.Up);
            fixture.Thread.Frames(1);
            Tap(fixture, Light);
            fixture.Thread.Run(() =>
            {
                Assert.True(LevelData.Player.IsCollision);
                Assert.Equal(0, LevelData.SwitchNumber);
                Assert.Equal(XUICheckBox.State.Enabled, LevelManager.boxLight.CurrentState);
                Assert.Equal(Direction.Up, LevelData.Player.Direction);
            });
        }

        [Fact]
        public void ATrapHurtsOnlyOnceRaisedAndTheLevelStartsOver()
        {
            StartLevel(fixture, 21);
            fixture.Thread.Run(() =>
            {
                // Standing on the cell of level 21's right-facing trap at (400, 1100).
                LevelData.Player.Position = new Vector2(420 * GameSettings.SCREEN_SCALE_X, 1050 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange);
            });
            fixture.Thread.Frames(3);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(TrapState.Bottom, GamePlay.TrapState);
                Assert.NotEqual(StateAnimation.Hurt, LevelData.Player.StateAnimation);
                // The five seconds at the bottom are over: the trap rises.
                GamePlay.TrapState = TrapState.MoveUp;
            });
            Assert.True(FramesUntil(fixture, () => LevelData.Player.StateAnimation == StateAnimation.Hurt, 12));
            fixture.Thread.Run(() => Assert.True(GamePlay.MoveValue > 0));

            // Hurt plays its four frames, then the level is set up again.
            Assert.True(FramesUntil(fixture, () => LevelData.Player.StateAnimation == StateAnimation.Idle, 40));
            fixture.Thread.Run(() =>
            {
                Assert.Equal(1788 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange, LevelData.Player.Y, 1);
                Assert.Equal(TrapState.Bottom, GamePlay.TrapState);
                Assert.Equal(GameState.Start, GamePlay.GameState);
            });
        }

        [Theory]
        [InlineData(false)] // the 18th counted switch
        [InlineData(true)]  // wedged in level 1's left wall for over 3.2 s
        public void TheLevelIsLostAndReplayedAfter18SwitchesOrWhenStuck(bool stuck)
        {
            StartLevel(fixture, 1);
            if (stuck)
            {
                PlaceWalking(250, 1000, Direction.Up);
            }
            else
            {
                PlaceWalking(691, 1500, Direction.Up);
                fixture.Thread.Run(() => LevelData.SwitchNumber = 17);
                Tap(fixture, Light);
            }
            Assert.True(FramesUntil(fixture, () => GamePlay.GameState == GameState.Lose, 130));
            fixture.Thread.Run(() => Assert.Equal(StateAnimation.Angry, LevelData.Player.StateAnimation));

            // The bubbles rise, the screen fades and the level starts again.
            Assert.True(FramesUntil(fixture, () => GamePlay.GameState == GameState.Start, 80));
            fixture.Thread.Run(() =>
            {
                Assert.Equal(0, LevelData.SwitchNumber);
                Assert.False(LevelData.Player.IsStart);
                Assert.Equal(StateAnimation.Idle, LevelData.Player.StateAnimation);
            });
        }

        [Theory]
        [InlineData(29)] // a trap rising under the arrival point of level 29's teleport
        [InlineData(24)] // level 24's dark wall showing when the light is switched
        public void BeingHurtDuringATeleportArrivalPlaysHurtFromItsFirstFrame(int level)
        {
            StartLevel(fixture, level);
            fixture.Thread.Run(() =>
            {
                if (level == 24)
                {
                    LevelManager.boxLight.CurrentState = XUICheckBox.State.NotEnabled;
                    LevelData.Player.Position = new Vector2(950 * GameSettings.SCREEN_SCALE_X, 400 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange);
                }
                else
                {
                    // Walking onto the teleport at (550, 1497); it sends him to (800, 411).
                    LevelData.Player.Position = new Vector2(600 * GameSettings.SCREEN_SCALE_X, 1500 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange);
                }
                LevelData.Player.IsStart = true;
                LevelData.Player.StateAnimation = level == 24 ? StateAnimation.Trans : StateAnimation.Walk;
                LevelData.Player.IsStop = level == 24;
            });
            Assert.True(FramesUntil(fixture, () => LevelData.Player.StateAnimation == StateAnimation.Trans && LevelData.Player.AnimationNumber >= 4, 40));

            fixture.Thread.Run(() =>
            {
                if (level == 24)
                {
                    LevelManager.boxLight.CurrentState = XUICheckBox.State.Enabled;
                }
                else
                {
                    GamePlay.TrapState = TrapState.Top;
                    GamePlay.MoveValue = 100;
                }
            });
            fixture.Thread.Frames(2);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(StateAnimation.Hurt, LevelData.Player.StateAnimation);
                Assert.True(LevelData.Player.AnimationNumber < 2);
            });
        }

        [Fact]
        public void AfterDroppingThroughAButtonTheSailorComesBackFacingUp()
        {
            StartLevel(fixture, 13);
            // Walking onto level 13's button at (698, 383).
            PlaceWalking(700, 300, Direction.Up);
            Assert.True(FramesUntil(fixture, () => LevelData.Player.StateAnimation == StateAnimation.Drop, 3));
            Assert.True(FramesUntil(fixture, () => LevelData.Player.StateAnimation != StateAnimation.Drop, 30));
            fixture.Thread.Run(() =>
            {
                Assert.Equal(Direction.Up, LevelData.Player.Direction);
                Assert.Equal(1788 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange, LevelData.Player.Y, 1);
            });
            fixture.Thread.Frames(10);
            fixture.Thread.Run(() => Assert.Equal(StateAnimation.Walk, LevelData.Player.StateAnimation));
        }

        [Fact]
        public void AnObjectsCollideBoxSitsWhereItIsDrawn()
        {
            StartLevel(fixture, 1);
            fixture.Thread.Run(() =>
            {
                // The level data places the coins through Position; a fixed object sets its Width when made.
                foreach (GameObject placed in new GameObject[] { LevelData.Money[0], new FixedObject(new Vector2(700, 900)) })
                {
                    Assert.Equal(new Point((int)placed.Position.X, (int)placed.Position.Y), placed.Collide.Location);
                }
            });
        }

        [Fact]
        public void ATriangleHoldsOnlyThePointsWithinItsThreeEdges()
        {
            // Its second edge is upright, its third lies flat; the points beyond x + y = 100 are outside it.
            Triangle corner = new Triangle(new[] { new Vector2(0, 0), new Vector2(0, 100), new Vector2(100, 0) });
            Assert.False(Triangle.BoundingTriangles(corner.TrianglePoints, new Triangle(new[] { new Vector2(80, 80), new Vector2(90, 80), new Vector2(80, 90) }).TrianglePoints));
            Assert.True(Triangle.BoundingTriangles(corner.TrianglePoints, new Triangle(new[] { new Vector2(20, 20), new Vector2(200, 20), new Vector2(20, 200) }).TrianglePoints));
        }

        // ---- tapping the sailor ----

        [Fact]
        public void TappingTheSailorReversesHimAndCalmsHimDown()
        {
            StartLevel(fixture, 1);
            fixture.Thread.Frames(1);
            Tap(fixture, Light);
            fixture.Thread.Run(() => Assert.Equal(Direction.Right, LevelData.Player.Direction));

            Tap(fixture, Sailor());
            fixture.Thread.Run(() =>
            {
                Assert.Equal(Direction.Left, LevelData.Player.Direction);
                // Six bumps into walls made him angry.
                LevelData.Player.StateAnimation = StateAnimation.Angry;
            });

            Tap(fixture, Sailor());
            fixture.Thread.Run(() => Assert.Equal(StateAnimation.Cool, LevelData.Player.StateAnimation));
            for (int i = 0; i < 9; i++)
            {
                Tap(fixture, Sailor());
            }
            fixture.Thread.Run(() => Assert.Equal(StateAnimation.Cool, LevelData.Player.StateAnimation));
            Tap(fixture, Sailor());
            fixture.Thread.Run(() => Assert.Equal(StateAnimation.Happy, LevelData.Player.StateAnimation));
        }
    }
}
