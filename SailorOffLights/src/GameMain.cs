#region Using Statements
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

using XUILibrary;
using Microsoft.Xna.Framework.Input;
#endregion

namespace SailorOffLights
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class GameMain : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        MainMenu mainMenu;
        GamePlay gamePlay;
        LevelSelect levelSelect;

        public static float ScreenRatio;
        public static int tempHeight;
        public static int tempRange;

        public GameMain()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Make it fullscreen
            graphics.SupportedOrientations = DisplayOrientation.PortraitDown;
            graphics.IsFullScreen = true;

            // The scale factors are crossed on purpose for the portrait orientation: the back
            // buffer width is divided by the design height and the back buffer height by the
            // design width.
            GameSettings.SCREEN_SCALE_Y = (float)graphics.PreferredBackBufferWidth / GameSettings.ScreenHeight;
            GameSettings.SCREEN_SCALE_X = (float)graphics.PreferredBackBufferHeight / GameSettings.ScreenWidth;

            ScreenRatio = (float)graphics.PreferredBackBufferWidth / graphics.PreferredBackBufferHeight;
            // Devices wider than 3:2 are clamped to a 1.5 aspect. For example, an 800 by 480
            // buffer has ratio 1.67, so tempHeight becomes 720 and tempRange becomes (800 - 720) /
            // 2 = 40, the margin on each side.
            if (ScreenRatio > 1.5f)
            {
                tempHeight = (int)(graphics.PreferredBackBufferHeight * 1.5f);
                GameSettings.SCREEN_SCALE_Y = (float)tempHeight / GameSettings.ScreenHeight;
                tempRange = (graphics.PreferredBackBufferWidth - tempHeight) / 2;
            }

            // Frame rate is 30 fps
            TargetElapsedTime = TimeSpan.FromTicks(333333);

            // Not run when the game is not active
            InactiveSleepTime = TimeSpan.FromSeconds(1);
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Create sprite batch
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // The batch is registered as a service so that components can fetch the shared
            // instance instead of creating their own.
            Services.AddService(typeof(SpriteBatch), spriteBatch);

            // Create XUILibrary
            // Platform = Android
            XUIHelper.Initialize(this, spriteBatch, TargetPlatform.Android);

            // Load basic font
            GameSettings.BasicFont = XUIHelper.LoadFont("Font");

            // The starting scene is set before the components are created, so they see MainMenu as
            // the current scene from their first update.
            SceneManager.SetScreen(SceneManager.GameScene.MainMenu);

            // Create and add Components
            mainMenu = new MainMenu(this);
            gamePlay = new GamePlay(this);
            levelSelect = new LevelSelect(this);
            Components.Add(mainMenu);
            Components.Add(gamePlay);
            Components.Add(levelSelect);

            // This allocates one help-mode slot for each of eight entries; each starts as None,
            // the enum default.
            GamePlay.helpMode = new HelpMode[8];

            // Transform Effect
            SceneManager.TransformEffect = new TransformEffect(this, Content.Load<Texture2D>("Texture/Transform/blank"));
            this.Components.Add(SceneManager.TransformEffect);

            // Loading the data after base.Initialize lets the saved progress overwrite the values
            // the components set during their own initialization.
            base.Initialize();
            
            GameData.LoadData();

            MediaPlayer.IsRepeating = true;

            // The menu checkbox is read only after the data load, so an Enabled state silences music
            // by setting the volume to zero rather than by stopping playback.
            if (MainMenu.boxMusic.CurrentState == XUILibrary.XUICheckBox.State.Enabled)
            {
                MediaPlayer.Volume = 0;
            }
        }

        /// <summary>
        /// Called when the game is exiting; saves the data and unloads
        /// all content.
        /// </summary>
        protected override void OnExiting(object sender, EventArgs args)
        {
            LevelData.ClearObject();
            // Level objects are cleared before saving, and the content is unloaded only after the
            // save has finished.
            GameData.SaveData();

            Content.Unload();

            GC.Collect();

            base.OnExiting(sender, args);
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Main Menu and Level Select Associated Music
            if (SceneManager.CurrentScene == SceneManager.GameScene.MainMenu || SceneManager.CurrentScene == SceneManager.GameScene.LevelSelect)
            {
                // The track is restarted only when it has stopped, so calling this every frame
                // never interrupts a track that is already playing.
                if (MediaPlayer.State == MediaState.Stopped)
                {
                    MediaPlayer.Play(LevelData.bgm[0]);
                }
            }

            // Update XUILibrary's touch manager
            TouchManager.Update();
            KeyboardManager.Update();

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            base.Draw(gameTime);
        }
    }
}
