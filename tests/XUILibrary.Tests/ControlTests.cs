/*
 * Tests the XUILibrary controls and the base control's drag, scale and press effects. Each control
 * is built on the game thread through Make, driven by touches or mouse clicks at screen pixels
 * with Touch, Tap and Click, and read back as state or as drawn pixels with Pixel. Flat makes
 * solid-colour textures, so a sampled pixel shows which texture was drawn there, and black shows
 * nothing was. The helpers Panel, ComboBox, ListBox and UpDown fix each control's place and size.
 * The tap points and row positions below are worked out from that geometry.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XUILibrary;
using Xunit;
using static Microsoft.Xna.Framework.Input.Touch.TouchLocationState;

namespace Tests
{
    /// <summary>The controls, each driven by touches at screen pixels.</summary>
    public class ControlTests : XUITest
    {
        public ControlTests(XUIFixture fixture)
            : base(fixture)
        {
        }

        [Fact]
        public void ButtonTapFiresOnClickAndShowsThePressedTextureWhileHeld()
        {
            int clicks = 0;
            // The button covers x 40 to 140 and y 60 to 110, so (90, 80) is inside it. Lime is its
            // normal texture and red its pressed one.
            XUIButton button = Make(() => new XUIButton(Flat(100, 50, Color.Lime), Flat(100, 50, Color.Red), new Vector2(40, 60), (s, e) => clicks++));

            Touch(Pressed, 90, 80);
            Color held = Pixel(button.Draw, 90, 80);
            // The check accepts any red without green rather than exact Red.
            Assert.True(held.R > 0 && held.G == 0, "pressed texture");
            Assert.Equal(0, clicks);

            Touch(Released, 90, 80);
            Assert.Equal(1, clicks);
            Assert.Equal(Color.Lime, Pixel(button.Draw, 90, 80));

            // A press slid off and lifted elsewhere is no click, nor is a later one brought onto it.
            Touch(Pressed, 90, 80);
            Touch(Moved, 300, 400);
            Touch(Released, 300, 400);
            Touch(Pressed, 300, 400);
            Touch(Moved, 90, 80);
            Touch(Released, 90, 80);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void CheckBoxTapTogglesBetweenItsStatesAndTextures()
        {
            // The box covers x 170 to 220 and y 20 to 70, so (195, 45) is its centre. The first
            // tap moves it to Enabled and the lime texture.
            XUICheckBox box = Make(() => new XUICheckBox(Flat(50, 50, Color.Red), Flat(50, 50, Color.Lime), new Vector2(170, 20)));

            Tap(195, 45);
            Assert.Equal(XUICheckBox.State.Enabled, box.CurrentState);
            Assert.Equal(Color.Lime, Pixel(box.Draw, 195, 45));

            Tap(195, 45);
            Assert.Equal(XUICheckBox.State.NotEnabled, box.CurrentState);
            Assert.Equal(Color.Red, Pixel(box.Draw, 195, 45));
        }

        /// <summary>
        /// Builds a 200 by 100 grey panel at (100, 100) holding a 60 by 40 blue button at (20, 30)
        /// inside it. The button is removed from XUIManager after AddUI, so it is reached only
        /// through the panel, which updates and draws it.
        /// </summary>
        private XUIPanel Panel(out XUIButton child, EventHandler onClick = null)
        {
            XUIButton made = null;
            XUIPanel panel = Make(() =>
            {
                XUIPanel p = new XUIPanel(Flat(200, 100, Color.Gray), new Vector2(100, 100));
                made = new XUIButton(Flat(60, 40, Color.Blue), new Vector2(20, 30), onClick ?? ((s, e) => { }));
                p.AddUI(made);
                XUIManager.Remove(made);
                return p;
            });
            // Make returns only after the lambda has run, so made is set by now.
            child = made;
            return panel;
        }

        [Fact]
        public void PanelUpdatesAndDrawsItsChildAndHidesWithIt()
        {
            int clicks = 0;
            XUIPanel panel = Panel(out XUIButton child, (s, e) => clicks++);

            // The child sits at (100 + 20, 100 + 30) = (120, 130) and is 60 by 40, so (130, 140)
            // hits it once.
            Tap(130, 140);
            Assert.Equal(1, clicks);
            Assert.Equal(Color.Blue, Pixel(panel.Draw, 150, 150));

            Run(() => panel.Visible = false);
            // Hiding the panel hides its child too, so the pixel turns black.
            Assert.Equal(Color.Black, Pixel(panel.Draw, 150, 150));
        }

        [Fact]
        public void PanelPlacesChildrenRelativeToItAndClipsThemAtItsEdges()
        {
            XUIPanel panel = Panel(out XUIButton child);
            // The big button sits at (100 + 150, 100 + 50) = (250, 150). The panel ends at x 300
            // and y 200, so only 50 by 50 of it shows. That is why (295, 195) is blue and (310,
            // 160) is black.
            XUIButton big = Make(() => new XUIButton(Flat(100, 200, Color.Blue), new Vector2(150, 50)));
            Run(() => panel.AddUI(big));

            Assert.Equal(new Vector2(120, 130), child.Position);
            Assert.Equal(new Rectangle(0, 0, 60, 40), child.SourceRectangle);
            Assert.Equal(new Vector2(250, 150), big.Position);
            Assert.Equal(new Rectangle(0, 0, 50, 50), big.SourceRectangle);
            Assert.Equal(Color.Blue, Pixel(panel.Draw, 295, 195));
            Assert.Equal(Color.Black, Pixel(panel.Draw, 310, 160));

            // Smaller than the panel, but placed across its right edge.
            XUIButton edge = Make(() => new XUIButton(Flat(60, 40, Color.Blue), new Vector2(170, 10)));
            Run(() => panel.AddUI(edge));
            Assert.Equal(new Rectangle(0, 0, 30, 40), edge.SourceRectangle);
        }

        [Fact]
        public void PanelMovesChildrenByTheChangeAndSetsWidthByScaleX()
        {
            XUIPanel panel = Panel(out XUIButton child);

            Run(() =>
            {
                // Width 300 on the 200-wide panel makes it span x 100 to 400, so x 390 is grey and
                // x 410 is black.
                panel.ScaleY = 2;
                panel.Width = 300;
            });
            Assert.Equal(Color.Gray, Pixel(panel.Draw, 390, 110));
            Assert.Equal(Color.Black, Pixel(panel.Draw, 410, 110));

            // The panel moves by (50, 20), which carries the child from (120, 130) to (170, 150).
            // The child stays inside the panel, so nothing is clipped.
            Run(() => panel.Position = new Vector2(150, 120));
            Assert.Equal(new Vector2(170, 150), child.Position);
            Assert.Equal(new Rectangle(0, 0, 60, 40), child.SourceRectangle);
        }

        private XUIComboBox ComboBox()
        {
            return Make(() =>
            {
                // The box is 200 by 50 at (20, 100), covering x 20 to 220 and y 100 to 150. A tap
                // at (198, 125), near its right end, opens and closes the list.
                XUIComboBox combo = new XUIComboBox(Game, Flat(200, 50, Color.DimGray), Flat(40, 40, Color.Teal), Flat(200, 100, Color.LightGray), Font, new Vector2(20, 100));
                combo.AddItem("Red");
                combo.AddItem("Green");
                combo.AddItem("Blue");
                return combo;
            });
        }

        /// <summary>Middle of list row i, which opens below the 50 high box at Y 100.</summary>
        private float Row(int i)
        {
            // Row i's middle is 150 plus i + 0.5 line spacings. With a line spacing of 20, row 1
            // would be at 180. Font is read on the game thread through Make.
            return Make(() => 150 + Font.LineSpacing * (i + 0.5f));
        }

        [Fact]
        public void ComboBoxOpensAndShowsThePickedItem()
        {
            XUIComboBox combo = ComboBox();

            Tap(198, 125);
            Tap(60, Row(1));
            Assert.Equal("Green", combo.Text);
        }

        [Fact]
        public void ComboBoxButtonTogglesTheListAndATapElsewhereClosesIt()
        {
            XUIComboBox combo = ComboBox();
            int listY = (int)Row(0);

            Tap(198, 125);
            Assert.Equal(Color.LightGray, Pixel(combo.Draw, 150, listY));
            Tap(198, 125);
            // A second tap on the box's button closes the list again.
            Assert.Equal(Color.Black, Pixel(combo.Draw, 150, listY));

            Tap(198, 125);
            Tap(400, 700);
            // A tap outside the box and the list also closes the list.
            Assert.Equal(Color.Black, Pixel(combo.Draw, 150, listY));
            Tap(60, Row(0));
            // The list is closed, so the tap on row 0's place picks nothing and Text stays empty.
            Assert.Equal("", combo.Text);
        }

        [Fact]
        public void ComboBoxTextAndFontSetAfterItsItemsKeepTheListAndFitTheText()
        {
            XUIComboBox combo = ComboBox();
            Run(() =>
            {
                combo.Text = "Green, and a long tail";
                combo.Font = Font;
            });

            Assert.Equal("Green, and a long tail", combo.Text);
            // The long text forces a scale below 1. The scaled width plus padding on both sides
            // must fit the text area.
            Assert.True(combo.TextScale < 1);
            Run(() => Assert.True(Font.MeasureString(combo.Text).X * combo.TextScale + 2 * combo.Padding <= combo.TextArea.Width));
            Tap(198, 125);
            Tap(60, Row(2));
            // The items added before the Text and Font changes are still listed and can be picked.
            Assert.Equal("Blue", combo.Text);
        }

        [Fact]
        public void ComboBoxScaledBeforeItsItemsAndTwiceKeepsItsListAsWideAsItself()
        {
            XUIComboBox combo = Make(() =>
            {
                XUIComboBox c = new XUIComboBox(Game, Flat(200, 50, Color.DimGray), Flat(40, 40, Color.Teal), Flat(200, 100, Color.LightGray), Font, new Vector2(20, 100));
                c.DestinationRectangle = new Rectangle(20, 100, 200, 50);
                c.ScaleX = 1.5f;
                // Setting ScaleX to 1.5 twice gives a width of 300, not 450, so each set scales
                // the original width rather than the current one.
                c.ScaleX = 1.5f;
                c.AddItem("Red");
                return c;
            });
            // The box stays at x 20, so its list ends at 320: x 200 on row y 165 is list grey and
            // x 345 is black.
            Assert.Equal(300, combo.DestinationRectangle.Width);

            Tap(198, 125);
            Assert.Equal(Color.LightGray, Pixel(combo.Draw, 200, 165));
            Assert.Equal(Color.Black, Pixel(combo.Draw, 345, 165));
        }

        private XUIListBox ListBox()
        {
            return Make(() =>
            {
                // The list box is 200 by 100 at (260, 100), covering x 260 to 460.
                XUIListBox list = new XUIListBox(Game, Flat(200, 100, Color.DarkSlateGray), Font, new Vector2(260, 100));
                list.AddItem("One");
                list.AddItem("Two");
                list.AddItem("Three");
                return list;
            });
        }

        /// <summary>Middle of list box row i; rows start 4 below the box at Y 100.</summary>
        private int ListRow(int i)
        {
            // Row i's middle is 104 plus i + 0.5 line spacings, truncated to a whole pixel.
            return Make(() => (int)(104 + Font.LineSpacing * (i + 0.5f)));
        }

        [Theory]
        [InlineData(InputMode.Touch)]
        [InlineData(InputMode.Mouse)]
        public void ListBoxPickSetsSelectedIndexAndItem(InputMode mode)
        {
            // The input mode is set before the list box is built.
            Run(() => XUIManager.InputMode = mode);
            XUIListBox list = ListBox();

            if (mode == InputMode.Touch)
            {
                Tap(300, ListRow(1));
            }
            else
            {
                Click(300, ListRow(1));
            }
            Assert.Equal(1, list.SelectedIndex);
            Assert.Equal("Two", list.SelectedItem);
        }

        [Fact]
        public void ListBoxSelectedIndexSetsTheSelectedItem()
        {
            XUIListBox list = ListBox();

            Run(() => list.SelectedIndex = 2);
            Assert.Equal("Three", list.SelectedItem);
        }

        [Fact]
        public void ListBoxRemovedItemRowCannotBePicked()
        {
            XUIListBox list = ListBox();

            Run(() => list.RemoveItem("Three"));
            Tap(300, ListRow(2));
            // After Three is removed, its old row picks nothing and SelectedIndex stays 0.
            Assert.Equal(0, list.SelectedIndex);

            // The selected last row removed, the selection moves onto the row left and is drawn there.
            Tap(300, ListRow(1));
            Run(() => list.RemoveItem("One"));
            // x 450 is near the list box's right end on row 0 and is not background, so the moved
            // selection is drawn there.
            Assert.NotEqual(Color.DarkSlateGray, Pixel(list.Draw, 450, ListRow(0)));
            Assert.Equal(0, list.SelectedIndex);
            Assert.Equal("Two", list.SelectedItem);
        }

        private XUINumericUpDown UpDown(NumericUpDownStyle style, int frame = 100)
        {
            return Make(() =>
            {
                // The frame is frame by frame / 2 at (20, 230). For Style2, the same position is
                // set again after the style change, so both styles start at that point.
                XUINumericUpDown upDown = new XUINumericUpDown(Flat(frame, frame / 2), Flat(40, 25), Flat(40, 25), Font, new Vector2(20, 230));
                if (style == NumericUpDownStyle.Style2)
                {
                    upDown.Style = style;
                    upDown.Position = new Vector2(20, 230);
                }
                return upDown;
            });
        }

        private void Tap(XUIButton button)
        {
            // Each tap lands 5 pixels inside the button's top-left corner, which is read on the
            // game thread.
            Vector2 at = Make(() => button.Position) + new Vector2(5);
            Tap(at.X, at.Y);
        }

        [Theory]
        [InlineData(NumericUpDownStyle.Style1)]
        [InlineData(NumericUpDownStyle.Style2)]
        public void NumericUpDownButtonsStepTheValue(NumericUpDownStyle style)
        {
            XUINumericUpDown upDown = UpDown(style);

            Tap(upDown.AddButton);
            Tap(upDown.AddButton);
            // Two adds give 2 and one sub gives 1, so the value starts at 0 and steps by 1.
            Assert.Equal(2, upDown.CurrentValue);
            Tap(upDown.SubButton);
            Assert.Equal(1, upDown.CurrentValue);
        }

        [Fact]
        public void NumericUpDownStopsAtMaxAndMin()
        {
            XUINumericUpDown upDown = UpDown(NumericUpDownStyle.Style1);
            Run(() =>
            {
                upDown.MaxValue = 2;
                upDown.CurrentValue = 1;
            });

            Tap(upDown.AddButton);
            Tap(upDown.AddButton);
            // With a max of 2, the second add leaves the value at 2. Three subs from 2 stop at 0,
            // the floor.
            Assert.Equal(2, upDown.CurrentValue);
            Tap(upDown.SubButton);
            Tap(upDown.SubButton);
            Tap(upDown.SubButton);
            Assert.Equal(0, upDown.CurrentValue);
        }

        [Fact]
        public void NumericUpDownSubRoundsToTwoDecimals()
        {
            XUINumericUpDown upDown = UpDown(NumericUpDownStyle.Style1);
            Run(() =>
            {
                upDown.StepValue = 0.1;
                upDown.CurrentValue = 0.3;
            });

            Tap(upDown.SubButton);
            // In doubles, 0.3 - 0.1 is 0.19999999999999998. Rounding to two decimals is what makes
            // the value equal 0.2 exactly.
            Assert.Equal(0.2, upDown.CurrentValue);
        }

        [Fact]
        public void NumericUpDownTextScaleIsTheFittedScale()
        {
            // A frame of 20 makes a 20 by 10 box. The scaled text height plus padding above and
            // below must fit its text area.
            XUINumericUpDown upDown = UpDown(NumericUpDownStyle.Style1, 20);

            Run(() => Assert.True(Font.MeasureString(upDown.Text).Y * upDown.TextScale + 2 * upDown.Padding <= upDown.TextArea.Height));

            // A frame too flat for the padding above and below fits the text without it.
            XUINumericUpDown wide = Make(() => new XUINumericUpDown(Flat(300, 40), Flat(40, 25), Flat(40, 25), Font));
            Run(() => Assert.True(wide.TextScale > 0 && Font.MeasureString(wide.Text).Y * wide.TextScale <= wide.TextArea.Height));
        }

        [Theory]
        [InlineData(NumericUpDownStyle.Style1)]
        [InlineData(NumericUpDownStyle.Style2)]
        public void NumericUpDownKeepsItsStylesLayoutAsItsValueMaxOrPlaceChangesOrItIsDragged(NumericUpDownStyle style)
        {
            XUINumericUpDown upDown = UpDown(style);
            // The sub button's and the text's offsets from the control are taken from the starting
            // layout. The checks below compare later offsets against these.
            Vector2 sub = Make(() => upDown.SubButton.Position - upDown.Position);
            Vector2 text = Make(() => upDown.TextPosition - upDown.Position);
            void SameLayout() => Run(() =>
            {
                Assert.Equal(sub, upDown.SubButton.Position - upDown.Position);
                Assert.Equal(text, upDown.TextPosition - upDown.Position);
            });

            Run(() =>
            {
                upDown.CurrentValue = 5;
                upDown.MaxValue = 100;
                upDown.Position = new Vector2(60, 300);
            });
            SameLayout();

            Run(() => upDown.IsUseDrag = true);
            Vector2 grab = Make(() => upDown.SubButton.Position) + new Vector2(5);
            Touch(Pressed, grab.X, grab.Y);
            Touch(Moved, grab.X + 30, grab.Y + 40);
            Touch(Released, grab.X + 30, grab.Y + 40);
            // The drag moves the control by (30, 40): from (60, 300) to (90, 340).
            Assert.Equal(new Vector2(90, 340), upDown.Position);
            SameLayout();

            if (style == NumericUpDownStyle.Style2)
            {
                // The add button stays after the wider "value / max" text.
                Run(() =>
                {
                    upDown.MaxValue = 100000;
                    // The add button's X is the control's X, plus the width of "value / 100000",
                    // plus the sub button's width.
                    Assert.Equal(upDown.Position.X + Font.MeasureString(upDown.Text + " / 100000").X + upDown.SubButton.Width, upDown.AddButton.Position.X);
                });
            }
        }

        [Fact]
        public void TextBoxTapTakesTheTypedLine()
        {
            XUITextBox box = Make(() => new XUITextBox(Flat(300, 50), Font, new Vector2(20, 310)));
            // After a tap, the text box reads a line from Console.In, so input is swapped for a
            // reader holding "hello". The loop polls for up to 5 seconds for the text to arrive.
            // The finally block restores console input even if the wait fails.
            TextReader keyboard = Console.In;
            Console.SetIn(new StringReader("hello\n"));
            try
            {
                Tap(100, 330);
                Stopwatch waited = Stopwatch.StartNew();
                while (box.Text != "hello" && waited.ElapsedMilliseconds < 5000)
                {
                    System.Threading.Thread.Sleep(20);
                }
            }
            finally
            {
                Console.SetIn(keyboard);
            }
            Assert.Equal("hello", box.Text);
        }

        [Fact]
        public void TextBoxFitsItsTextInABoxTooFlatForItsPadding()
        {
            Texture2D flat = Make(() => Flat(400, 30));
            SpriteFont font = Make(() => Font);
            // The box is built on a task off the test thread, with a 5 second limit. Its private
            // textScale is then read by reflection.
            Task<XUITextBox> made = Task.Run(() => new XUITextBox(flat, font) { Text = "hello" });
            Assert.True(made.Wait(5000), "the text box is made");

            Vector2 scale = (Vector2)typeof(XUITextBox).GetField("textScale", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(made.Result);
            // The 30-high box must hold the text's scaled height, and the scale must stay above 0.
            Assert.True(scale.Y > 0 && font.MeasureString("hello").Y * scale.Y <= 30);
        }

        [Fact]
        public void TextBoxIsDrawnWhereItIsPlaced()
        {
            XUITextBox box = Make(() => new XUITextBox(Flat(300, 50), Font, new Vector2(20, 310)));

            // The box covers x 20 to 320 and y 310 to 360, so (300, 350) is inside it and (5, 5)
            // is black.
            Assert.Equal(Color.White, Pixel(box.Draw, 300, 350));
            Assert.Equal(Color.Black, Pixel(box.Draw, 5, 5));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TextMenuTapOnItsTextFiresOnClick(bool placed)
        {
            int clicks = 0;
            // The menu is only subscribed, not kept. The placed menu sits at (250, 30), reached by
            // a tap at (260, 40); the unplaced one is reached at (10, 10).
            Run(() => (placed ? new XUITextMenu("Text menu", Font, new Vector2(250, 30)) : new XUITextMenu("Text menu", Font)).OnClick += (s, e) => clicks++);

            Tap(placed ? 260 : 10, placed ? 40 : 10);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void TextMenuIgnoresTapsElsewhere()
        {
            int clicks = 0;
            Run(() => new XUITextMenu("Text menu", Font, new Vector2(250, 30)).OnClick += (s, e) => clicks++);

            // (20, 700) is clear of the text at (250, 30), so no click fires.
            Tap(20, 700);
            Assert.Equal(0, clicks);
        }

        [Fact]
        public void TrackBarValueFollowsTheKnobAsItIsDragged()
        {
            // The bar is 300 wide at x 20, and the knob is 20 wide.
            XUITrackBar bar = Make(() => new XUITrackBar(Flat(300, 20), Flat(20, 30), new Vector2(20, 390)));

            Touch(Pressed, 230, 400);
            // The knob centres on the touch, 230 - 10 = 220. Its offset from the bar is 200, out
            // of 280 pixels of travel. That gives a value of 200 / 280 * 100 = 71.43, which is 200
            // / 2.8.
            Assert.Equal(220, bar.Button.Position.X);
            Assert.Equal(200 / 2.8f, bar.CurrentValue, 2);

            Touch(Moved, 100, 400);
            // Moved to 100, the knob's X is 90 and its offset is 70, so the value is 70 / 2.8 =
            // 25.
            Assert.Equal(90, bar.Button.Position.X);
            Assert.Equal(70 / 2.8f, bar.CurrentValue, 2);
            Touch(Released, 100, 400);
        }

        [Fact]
        public void ControlWithIsUseDragFollowsTheTouch()
        {
            XUIBase ui = Make(() => new XUIBase(Flat(100, 100)) { Position = new Vector2(50, 50), IsUseDrag = true });

            Touch(Pressed, 60, 60);
            Touch(Moved, 160, 110);
            // The touch moved by (100, 50), and the control moves by the same amount, from (50,
            // 50) to (150, 100).
            Assert.Equal(new Vector2(150, 100), ui.Position);
            Touch(Released, 160, 110);
        }

        [Fact]
        public void ADestinationRectangleTakesTheSizeOfTheScaleItHasNow()
        {
            XUIBase ui = Make(() => new XUIBase(Flat(100, 100)) { VisualEffect = VisualEffect.Extend, DestinationRectangle = new Rectangle(100, 100, 100, 80) });

            Touch(Pressed, 110, 110);
            Touch(Moved, 111, 111);
            Touch(Moved, 112, 112);
            // While the press is held, Extend grows the 100 by 80 rectangle by 1.25, to 125 by
            // 100. The release restores it.
            Assert.Equal(new Point(125, 100), ui.DestinationRectangle.Size);
            Touch(Released, 112, 112);
            Assert.Equal(new Point(100, 80), ui.DestinationRectangle.Size);

            Run(() =>
            {
                ui.ScaleX = 2;
                ui.ScaleX = 2;
                ui.ScaleY = 0.5f;
            });
            // Scales apply to the 100 by 80 size: setting ScaleX to 2 twice gives 200, not 400,
            // and ScaleY 0.5 gives 40.
            Assert.Equal(new Point(200, 40), ui.DestinationRectangle.Size);
        }

        [Theory]
        [InlineData(VisualEffect.Normal, 150, 255, 1f)]
        [InlineData(VisualEffect.Alpha, 255, 180, 1f)]
        [InlineData(VisualEffect.Extend, 255, 255, 1.25f)]
        [InlineData(VisualEffect.Shrink, 255, 255, 0.75f)]
        public void PressShowsTheVisualEffectAndReleaseUndoesIt(VisualEffect effect, int grey, int alpha, float scale)
        {
            XUIBase ui = Make(() => new XUIBase(Flat(100, 100)) { Position = new Vector2(100, 100), VisualEffect = effect });

            Touch(Pressed, 110, 110);
            Assert.Equal(new Color(grey, grey, grey, alpha), ui.Color);
            Assert.Equal(scale, ui.ScaleX);

            Touch(Released, 110, 110);
            Assert.Equal(Color.White, ui.Color);
            Assert.Equal(1f, ui.ScaleX);
        }
    }
}
