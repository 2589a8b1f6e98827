/*
 * Tests for XUIManager, XUIHelper and the touch, mouse and keyboard managers, all run against the
 * one shared game through the XUITest base. Each test starts with no controls, touch input and a
 * screen ratio of 1. Some tests call the managers directly inside one Run, so no frame passes and
 * only those calls count. Others push real input through Tap, MouseButton or Frames, and the
 * game's own Update then refreshes the input managers before it updates the controls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using XUILibrary;
using Xunit;

namespace Tests
{
    /// <summary>XUIManager, XUIHelper and the input managers.</summary>
    public class ManagerTests : XUITest
    {
        public ManagerTests(XUIFixture fixture)
            : base(fixture)
        {
        }

        /// <summary>A control that counts its updates and draws.</summary>
        private class Probe : XUIBase
        {
            public int Updates;
            public int Draws;

            public Probe(Texture2D texture, string sceneTag, string sceneStateTag)
                : base(texture)
            {
                // These tags decide which scene-filtered Update and Draw calls reach the probe;
                // the "play" probe has a null state tag.
                SceneTag = sceneTag;
                SceneStateTag = sceneStateTag;
            }

            public override void Update()
            {
                Updates++;
            }

            public override void Draw(SpriteBatch spriteBatch)
            {
                Draws++;
            }
        }

        [Fact]
        public void ManagerUpdatesAndDrawsTheControlsOfTheGivenScene()
        {
            Run(() =>
            {
                Probe main = new Probe(Flat(1, 1), "menu", "main");
                Probe reset = new Probe(Flat(1, 1), "menu", "reset");
                Probe play = new Probe(Flat(1, 1), "play", null);

                // No frame runs inside this Run, so the counts come only from these four calls.
                // Update("menu") reaches main and reset, and Update("menu", "reset") reaches reset
                // again, which gives updates 1, 2 and 0. Draw("play") reaches play, and
                // Draw("menu", "main") reaches main, which gives draws 1, 0 and 1.
                XUIManager.Update("menu");
                XUIManager.Update("menu", "reset");
                XUIManager.Draw(Game.SpriteBatch, "play");
                XUIManager.Draw(Game.SpriteBatch, "menu", "main");
                Assert.Equal(new[] { 1, 2, 0 }, new[] { main.Updates, reset.Updates, play.Updates });
                Assert.Equal(new[] { 1, 0, 1 }, new[] { main.Draws, reset.Draws, play.Draws });

                // Once main is removed, the unfiltered calls reach reset and play but not main:
                // reset's updates go to 3, play's to 1, and the draws to 1 and 2.
                XUIManager.Remove(main);
                XUIManager.Update();
                XUIManager.Draw(Game.SpriteBatch);
                Assert.Equal(new[] { 1, 3, 1 }, new[] { main.Updates, reset.Updates, play.Updates });
                Assert.Equal(new[] { 1, 1, 2 }, new[] { main.Draws, reset.Draws, play.Draws });
            });
        }

        [Fact]
        public void ScreenRatioScalesWhereControlsAreHit()
        {
            int clicks = 0;
            Run(() =>
            {
                // A 240x400 design on the 480x800 back buffer gives a ratio of 2 on each axis. The
                // 20x20 button at (50, 50) therefore covers screen pixels 100 to 140.
                XUIManager.CalculateScreenRatio(Game, 240, 400);
                new XUIButton(Flat(20, 20), new Vector2(50, 50), (s, e) => clicks++);
            });
            Assert.Equal(new Vector2(2, 2), XUIManager.SCREEN_RATIO);

            // (60, 60) falls inside the button's design bounds but not inside its scaled bounds,
            // so only the tap at (110, 110) clicks.
            Tap(60, 60);
            Assert.Equal(0, clicks);
            Tap(110, 110);
            Assert.Equal(1, clicks);
        }

        [Theory]
        [InlineData(TargetPlatform.Windows_Desktop, InputMode.Mouse)]
        [InlineData(TargetPlatform.WindowsPhone, InputMode.Touch)]
        [InlineData(TargetPlatform.Android, InputMode.Touch)]
        [InlineData(TargetPlatform.Windows8_Metro, InputMode.AreSupported)]
        public void InitializeSetsTheInputModeOfThePlatform(TargetPlatform platform, InputMode mode)
        {
            Run(() =>
            {
                XUIHelper.Initialize(Game, Game.SpriteBatch, platform);
                Assert.Equal(mode, XUIManager.InputMode);
            });
        }

        [Fact]
        public void HelperDrawIsScaledByTheScreenRatioAndDrawRectangleOutlines()
        {
            // The texture is made on the game thread because Flat needs the graphics device.
            Texture2D square = Make(() => Flat(10, 10));
            Run(() => XUIManager.SCREEN_RATIO = new Vector2(2, 2));

            // With a ratio of 2, the 10x10 square at (20, 30) covers screen pixels 40 to 60 and 60
            // to 80. Pixel (59, 79) is inside it and (61, 81) is just outside. XUIHelper calls
            // take no batch, so the lambda leaves b unused.
            Assert.Equal(Color.White, Pixel(b => XUIHelper.Draw(square, new Vector2(20, 30)), 59, 79));
            Assert.Equal(Color.Black, Pixel(b => XUIHelper.Draw(square, new Vector2(20, 30)), 61, 81));
            // The outline is checked at the rectangle's own coordinates: (150, 200) lies on its
            // 2-pixel top edge, and its centre (150, 225) stays black.
            Assert.Equal(Color.White, Pixel(b => XUIHelper.DrawRectangle(new Rectangle(100, 200, 100, 50), 2, Color.White), 150, 200));
            Assert.Equal(Color.Black, Pixel(b => XUIHelper.DrawRectangle(new Rectangle(100, 200, 100, 50), 2, Color.White), 150, 225));
        }

        [Fact]
        public void HelperDistancesAndAngles()
        {
            Assert.Equal(5, XUIHelper.GetTwoPointDistance(new Vector2(0, 0), new Vector2(3, 4)));
            // With two scalars, the distance here is 7 - 2 = 5.
            Assert.Equal(5, XUIHelper.GetTwoPointDistance(7, 2));
            // Pointing straight along +Y from the origin gives pi/2, compared to 5 decimal places.
            Assert.Equal(MathHelper.PiOver2, XUIHelper.GetTwoPointAngle(Vector2.Zero, new Vector2(0, 1)), 5);
        }

        /// <summary>
        /// A 40x20 texture at (100, 50), scaled 2: drawn over 100..180 x 50..90 from its corner, or
        /// 60..140 x 30..70 around its centre. The edges hit, one pixel outside does not.
        /// </summary>
        [Theory]
        [InlineData(OriginState.Zero, 100, 180, 50, 90)]
        [InlineData(OriginState.Center, 60, 140, 30, 70)]
        public void HitTestsMatchTheDrawnBounds(OriginState origin, int left, int right, int top, int bottom)
        {
            Run(() =>
            {
                XUIBase ui = new XUIBase(Flat(40, 20)) { Position = new Vector2(100, 50), ScaleX = 2, ScaleY = 2, OriginState = origin };
                // The two opposite corners must hit, and so must the right and bottom edges, 100 +
                // 40 * 2 = 180 and 50 + 20 * 2 = 90. One pixel beyond each of the four sides must
                // miss.
                foreach ((int x, int y, bool hit) in new[] { (left, top, true), (right, bottom, true), (left - 1, top, false), (right + 1, bottom, false), (left, top - 1, false), (right, bottom + 1, false) })
                {
                    Vector2 at = new Vector2(x, y);
                    // The same point goes to all three tests: a pressed touch, a tap gesture, and
                    // the real pointer read in by MouseManager.Update.
                    TouchManager.TouchCollection = new TouchCollection(new[] { new TouchLocation(0, TouchLocationState.Pressed, at) });
                    Mouse.SetPosition(x, y);
                    MouseManager.Update();
                    Assert.Equal(hit, TouchManager.IsTouchOver(ui));
                    Assert.Equal(hit, TouchManager.IsGestureOver(new GestureSample(GestureType.Tap, TimeSpan.Zero, at, Vector2.Zero, Vector2.Zero, Vector2.Zero), ui));
                    Assert.Equal(hit, MouseManager.IsMouseOver(ui));
                }
            });
        }

        [Fact]
        public void KeyPressAndClickAreTrueOnlyOnTheFrameTheKeyGoesDown()
        {
            // This non-public Keyboard method is looked up by reflection so the key state can be
            // set without a physical keyboard.
            MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);
            Run(() =>
            {
                // Two updates, first with no keys and then with Enter, give a previous state of up
                // and a current state of down. That frame is the only one where press and click
                // are true.
                setKeys.Invoke(null, new object[] { new List<Keys>() });
                KeyboardManager.Update();
                setKeys.Invoke(null, new object[] { new List<Keys> { Keys.Enter } });
                KeyboardManager.Update();
                Assert.True(KeyboardManager.IsKeyPress(Keys.Enter));
                Assert.True(KeyboardManager.IsKeyClick(Keys.Enter));

                // Enter is still held on this update, so it reads as down but no longer as a press
                // or click.
                KeyboardManager.Update();
                Assert.True(KeyboardManager.IsKeyDown(Keys.Enter));
                Assert.False(KeyboardManager.IsKeyPress(Keys.Enter));
                Assert.False(KeyboardManager.IsKeyClick(Keys.Enter));

                setKeys.Invoke(null, new object[] { new List<Keys>() });
                KeyboardManager.Update();
                Assert.True(KeyboardManager.IsKeyUp(Keys.Enter));
            });
        }

        [Theory]
        [InlineData(1u)]
        [InlineData(3u)]
        public void MousePressAndClickAreTrueOnlyOnTheFrameTheButtonGoesDown(uint button)
        {
            // Button 1 is the left button and 3 is the right, as the X test extension numbers
            // them.
            Func<bool> press = button == 1 ? MouseManager.IsMouseLeftPress : MouseManager.IsMouseRightPress;
            Func<bool> click = button == 1 ? MouseManager.IsMouseLeftClick : MouseManager.IsMouseRightClick;
            try
            {
                // MouseButton runs one frame, so MouseManager has seen the button go down before
                // the checks run.
                MouseButton(true, 10, 10, button);
                Run(() => Assert.True(press() && click()));
                Frames(1);
                Run(() => Assert.False(press() || click()));
            }
            finally
            {
                // The button is released even after a failed assert; otherwise the next test would
                // start with it held, because the base constructor lifts only touches.
                MouseButton(false, 10, 10, button);
            }
        }

        [Fact]
        public void AWheelTurnIsSeenAfterAClickCheckInTheSameFrame()
        {
            // The wheel's running total as SDL's wheel events leave it, turned up one notch.
            FieldInfo scrollY = typeof(Mouse).GetField("ScrollY", BindingFlags.NonPublic | BindingFlags.Static);
            Run(() => scrollY.SetValue(null, (int)scrollY.GetValue(null) + 120));
            // One frame lets MouseManager record the changed wheel total.
            Frames(1);
            Run(() =>
            {
                // The click check runs first and its result is dropped. The wheel check after it,
                // in the same frame, must still see the turn.
                MouseManager.IsMouseLeftClick();
                Assert.True(MouseManager.IsMouseScrollWheelUpward());
            });
        }
    }
}
