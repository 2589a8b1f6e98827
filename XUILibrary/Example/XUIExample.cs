// One of each XUILibrary control on a 480x800 screen. Each event and each value change is printed,
// so a run can be read. Argument: the TargetPlatform, Android (touch, default) or Windows_Desktop
// (mouse).
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XUILibrary;

namespace XUIExample
{
    /// <summary>
    /// Builds its controls once in LoadContent, then each frame steps the input managers and
    /// XUIManager, prints whichever watched values changed, and leaves all drawing to XUIManager
    /// inside a single SpriteBatch pass.
    /// </summary>
    public class ExampleGame : Game
    {
        private readonly TargetPlatform platform;
        /// <summary>
        /// Last text printed per watched name; Show compares against it so the console gets a line
        /// only when a value changes.
        /// </summary>
        private readonly Dictionary<string, string> shown = new Dictionary<string, string>();
        private SpriteBatch spriteBatch;
        private XUIButton button;
        private XUICheckBox checkBox;
        private XUIListBox listBox;
        private XUIComboBox comboBox;
        private XUINumericUpDown upDown1, upDown2;
        private XUITextBox textBox;
        private XUITrackBar trackBar;

        public ExampleGame(TargetPlatform platform)
        {
            this.platform = platform;
            // The manager is kept in no field: creating it with this game is enough for the game
            // to use it. Its 480x800 matches the design size given to CalculateScreenRatio.
            new GraphicsDeviceManager(this) { PreferredBackBufferWidth = 480, PreferredBackBufferHeight = 800, IsFullScreen = false };
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
            // Only the Android run adds TouchScreen, whose Update turns left-button press, drag
            // and release into touch events; the desktop run leaves the mouse as it is.
            if (platform == TargetPlatform.Android)
            {
                Components.Add(new TouchScreen(this)); // the phone's touchscreen, played by the mouse
            }
        }

        /// <summary>A flat texture of one colour.</summary>
        private Texture2D Flat(int width, int height, Color color)
        {
            // Every call makes a new texture; Flat(120, 50, ...) fills 6000 entries of one colour
            // and uploads them.
            Texture2D texture = new Texture2D(GraphicsDevice, width, height);
            Color[] data = new Color[width * height];
            Array.Fill(data, color);
            texture.SetData(data);
            return texture;
        }

        private static EventHandler Print(string text)
        {
            // The handler ignores sender and args, so the same kind of handler serves both as a
            // constructor argument and as an OnClick subscriber.
            return (sender, args) => Console.WriteLine(text);
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Initialize and CalculateScreenRatio run before XUIHelper.LoadFont and before any
            // control is built. The ratio is given the same 480x800 as the back buffer.
            XUIHelper.Initialize(this, spriteBatch, platform);
            XUIManager.CalculateScreenRatio(this, 480, 800);
            Console.WriteLine("XUIExample: " + platform + ", input mode " + XUIManager.InputMode);
            SpriteFont font = XUIHelper.LoadFont("Font");

            button = new XUIButton(Flat(120, 50, Color.Green), Flat(120, 50, Color.DarkGreen), new Vector2(20, 20), Print("button: OnClick"));
            checkBox = new XUICheckBox(Flat(50, 50, Color.Red), Flat(50, 50, Color.LimeGreen), new Vector2(170, 20));
            // The text menu is kept in no field and nothing reads its state, so its OnClick print
            // is the only sign of it.
            new XUITextMenu("Text menu", font, new Vector2(250, 30)).OnClick += Print("text menu: OnClick");

            XUIPanel panel = new XUIPanel(Flat(200, 100, Color.Gray), new Vector2(20, 100));
            XUIButton child = new XUIButton(Flat(100, 40, Color.Blue), new Vector2(20, 30), Print("panel child button: OnClick"));
            panel.AddUI(child);
            XUIManager.Remove(child); // the panel updates and draws its children

            listBox = new XUIListBox(this, Flat(200, 100, Color.DarkSlateGray), font, new Vector2(260, 100));
            foreach (string item in new[] { "One", "Two", "Three" })
            {
                listBox.AddItem(item);
            }

            upDown1 = new XUINumericUpDown(Flat(100, 50, Color.DarkBlue), Flat(40, 25, Color.Orange), Flat(40, 25, Color.Purple), font, new Vector2(20, 230));
            upDown2 = new XUINumericUpDown(Flat(40, 40, Color.DarkBlue), Flat(40, 40, Color.Orange), Flat(40, 40, Color.Purple), font, new Vector2(220, 230));
            upDown2.Style = NumericUpDownStyle.Style2;
            upDown2.Position = new Vector2(220, 230);

            textBox = new XUITextBox(Flat(300, 50, Color.White), font, new Vector2(20, 310)) { TitleText = "Name", DescriptionText = "type a line" };
            // Text is set after the initializer. The first Update therefore prints "textBox.Text =
            // tap to type".
            textBox.Text = "tap to type";
            trackBar = new XUITrackBar(Flat(300, 20, Color.SaddleBrown), Flat(20, 30, Color.Yellow), new Vector2(20, 390));

            comboBox = new XUIComboBox(this, Flat(200, 50, Color.DimGray), Flat(40, 40, Color.Teal), Flat(200, 100, Color.LightGray), font, new Vector2(20, 460));
            foreach (string item in new[] { "Red", "Green", "Blue" })
            {
                comboBox.AddItem(item);
            }
        }

        /// <summary>Prints a value when it differs from the one last printed for that name.</summary>
        private void Show(string name, object value)
        {
            // The comparison is on the ToString text, so two values that print alike count as
            // unchanged. For example, a track bar value that stays at 0.5 prints once, and a move
            // to 0.6 prints again.
            string text = value.ToString();
            // A name not yet in the dictionary always prints, so every watched value appears once
            // on the first Update.
            if (!shown.TryGetValue(name, out string last) || last != text)
            {
                shown[name] = text;
                Console.WriteLine(name + " = " + text);
            }
        }

        protected override void Update(GameTime gameTime)
        {
            // The input managers are read by the controls, so they are updated first, every frame.
            TouchManager.Update();
            MouseManager.Update();
            KeyboardManager.Update();
            XUIManager.Update();

            // Exit only requests the end of the loop; the prints below still run this frame.
            if (KeyboardManager.IsKeyPress(Keys.Escape))
            {
                Exit();
            }
            Show("button.TouchState", button.TouchState);
            Show("checkBox.CurrentState", checkBox.CurrentState);
            // Index and item are joined into one text, so a change of either prints the pair
            // together.
            Show("listBox.SelectedIndex/SelectedItem", listBox.SelectedIndex + " " + listBox.SelectedItem);
            Show("comboBox.Text", comboBox.Text);
            Show("numericUpDown(Style1).CurrentValue", upDown1.CurrentValue);
            Show("numericUpDown(Style2).CurrentValue", upDown2.CurrentValue);
            Show("textBox.Text", textBox.Text);
            Show("trackBar.CurrentValue", trackBar.CurrentValue);
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            // XUIManager's controls are drawn within this one Begin/End pair, with default
            // settings.
            XUIManager.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }

        public static void Main(string[] args)
        {
            // With no argument the run is Android. Otherwise Enum.Parse reads the name
            // case-sensitively and throws for a name not in TargetPlatform; for example, "android"
            // fails.
            TargetPlatform platform = args.Length > 0 ? Enum.Parse<TargetPlatform>(args[0]) : TargetPlatform.Android;
            using (ExampleGame game = new ExampleGame(platform))
            {
                game.Run();
            }
        }
    }
}
