/*
 * Runs the title screen as a game component with two pages: a general page with start and settings
 * buttons, and a settings page with music and sound checkboxes, a reset button and a back button.
 * Initialize builds every texture and control once, and Update and Draw do nothing unless
 * SceneManager.CurrentScene is MainMenu. Page changes are deferred: the handlers start a fade
 * through SceneManager and set isChange, and UpdateUI flips menuState once the fade reaches
 * FadeOut. The reset confirmation panel overlays the settings page and takes all input while it is
 * visible.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using XUILibrary;

namespace SailorOffLights
{
	/// <summary>
	/// Main menu.
	/// </summary>
	public class MainMenu:SceneBase
	{
		#region Field
		/// <summary>
		/// Selects which page UpdateUI updates and DrawMenu draws.
		/// </summary>
		MenuState menuState;

		Texture2D t2dBackground;
		XUIButton btnStart;
		XUIButton btnSettings;
		/// <summary>
		/// These are public and static, so their on or off state can be read outside this scene;
		/// UpdateUI copies it into GameSettings every frame.
		/// </summary>
		public static XUICheckBox boxSound;
		public static XUICheckBox boxMusic;
		XUIButton btnReset;
		XUIButton btnGoback;

		XUICheckBox iconSound;
		XUICheckBox iconMusic;

		XUIPanel resetPanel;

		Texture2D t2dMask;

		/// <summary>
		/// Set when a page change is requested and cleared once the fade reaches FadeOut, so each
		/// request flips menuState only once.
		/// </summary>
		bool isChange;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="SailorOffLights.MainMenu"/> class.
		/// </summary>
		/// <param name="game">Game.</param>
		public MainMenu (Game game):base(game){

		}
		#endregion

		#region Method
		public override void Initialize ()
		{
			InitMenuObject ();
			base.Initialize ();
		}

		/// <summary>
		/// Initials the Game Object.
		/// </summary>
		private void InitMenuObject(){
			menuState = MenuState.General;

			t2dBackground = XUIHelper.LoadTexture ("Texture/Menu/background");

			// General
			Texture2D t2dStart0 = XUIHelper.LoadTexture ("Texture/Menu/btnStart0");
			Texture2D t2dStart1 = XUIHelper.LoadTexture ("Texture/Menu/btnStart1");
			// X is (ScreenWidth / 2 - texture width) times SCREEN_SCALE_X. For example, with a
			// ScreenWidth of 720, a texture width of 160 and a scale of 1, that gives 200. Every
			// control is offset down by GameMain.tempRange and drawn at twice the screen scale.
			btnStart = new XUIButton (t2dStart0, t2dStart1, new Vector2 ((GameSettings.ScreenWidth / 2 - t2dStart0.Width) * GameSettings.SCREEN_SCALE_X, 1000 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), new EventHandler (StartAction)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			};

			Texture2D t2dSettings0 = XUIHelper.LoadTexture ("Texture/Menu/btnSettings0");
			Texture2D t2dSettings1 = XUIHelper.LoadTexture ("Texture/Menu/btnSettings1");
			btnSettings = new XUIButton (t2dSettings0, t2dSettings1, new Vector2 ((GameSettings.ScreenWidth / 2 - t2dSettings0.Width) * GameSettings.SCREEN_SCALE_X, 1400 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), new EventHandler (SettingsAction)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			};

			// Seetings
			Texture2D t2dOpen = XUIHelper.LoadTexture ("Texture/Menu/boxOpen");
			Texture2D t2dClose = XUIHelper.LoadTexture ("Texture/Menu/boxClose");
			Texture2D t2dReset0 = XUIHelper.LoadTexture ("Texture/Menu/btnReset0");
			Texture2D t2dReset1 = XUIHelper.LoadTexture ("Texture/Menu/btnReset1");
			Texture2D t2dGoback = XUIHelper.LoadTexture ("Texture/Menu/btnGoback");

			// Checkbox state Enabled means the option is off; UpdateUI maps it to volume 0.
			boxMusic = new XUICheckBox (t2dOpen, t2dClose, new Vector2 ((GameSettings.ScreenWidth / 2 - 60) * GameSettings.SCREEN_SCALE_X, 1000 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			};
			// Both boxes start NotEnabled, which UpdateUI turns into full music and sound volume.
			boxMusic.CurrentState = XUICheckBox.State.NotEnabled;

			boxSound = new XUICheckBox (t2dOpen, t2dClose, new Vector2 ((GameSettings.ScreenWidth / 2 - 60) * GameSettings.SCREEN_SCALE_X, 1300 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			};
			boxSound.CurrentState = XUICheckBox.State.NotEnabled;

			btnReset = new XUIButton (t2dReset0, t2dReset1, new Vector2 ((GameSettings.ScreenWidth / 2 - t2dReset0.Width) * GameSettings.SCREEN_SCALE_X, 1600 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), new EventHandler (ResetGameData)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			};

			btnGoback = new XUIButton (t2dGoback, new Vector2 (50 * GameSettings.SCREEN_SCALE_X, 50 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), new EventHandler (GobackAction)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			};

			Texture2D t2dMusic1 = XUIHelper.LoadTexture ("Texture/Menu/music1");
			Texture2D t2dMusic0 = XUIHelper.LoadTexture ("Texture/Menu/music0");
			Texture2D t2dSound1 = XUIHelper.LoadTexture ("Texture/Menu/sound1");
			Texture2D t2dSound0 = XUIHelper.LoadTexture ("Texture/Menu/sound0");
			// These icons are never updated, so they take no clicks; UpdateUI sets their state as
			// the reverse of the matching box.
			iconMusic = new XUICheckBox (t2dMusic1, t2dMusic0, new Vector2 ((GameSettings.ScreenWidth / 2 - t2dMusic1.Width * 2 - 160) * GameSettings.SCREEN_SCALE_X, 1000 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			};
			iconSound = new XUICheckBox (t2dSound1, t2dSound0, new Vector2 ((GameSettings.ScreenWidth / 2 - t2dSound1.Width * 2 - 100) * GameSettings.SCREEN_SCALE_X, 1280 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			};

			// Reset
			Texture2D t2dPanel = XUIHelper.LoadTexture ("Texture/Menu/resetPanel");
			// The panel is shifted by only half of tempRange, unlike the other controls.
			resetPanel = new XUIPanel (t2dPanel, new Vector2 ((GameSettings.ScreenWidth / 2 - t2dPanel.Width) * GameSettings.SCREEN_SCALE_X, (GameSettings.ScreenHeight / 2 - t2dPanel.Height) * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange / 2)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2,
				Visible = false
			};

			Texture2D t2dSure = XUIHelper.LoadTexture ("Texture/Menu/btnSure");
			Texture2D t2dCancel = XUIHelper.LoadTexture ("Texture/Menu/btnCancel");
			Texture2D t2dClosePanel = XUIHelper.LoadTexture ("Texture/Menu/btnClose");
			// The close and cancel buttons share the same handler, so both of them just hide the
			// panel.
			resetPanel.AddUI (new XUIButton (t2dClosePanel, new Vector2 ((t2dPanel.Width * 2 - t2dClosePanel.Width * 2 - 50) * GameSettings.SCREEN_SCALE_X, 106 * GameSettings.SCREEN_SCALE_Y), new EventHandler (CancelResetAction)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			});
			resetPanel.AddUI (new XUIButton (t2dSure, new Vector2 (60 * GameSettings.SCREEN_SCALE_X, 550 * GameSettings.SCREEN_SCALE_Y), new EventHandler (SureResetAction)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			});
			resetPanel.AddUI (new XUIButton (t2dCancel, new Vector2 (490 * GameSettings.SCREEN_SCALE_X, 550 * GameSettings.SCREEN_SCALE_Y), new EventHandler (CancelResetAction)){
				ScaleX = GameSettings.SCREEN_SCALE_X * 2,
				ScaleY = GameSettings.SCREEN_SCALE_Y * 2
			});

			t2dMask = XUIHelper.LoadTexture ("Texture/Transform/mask");
		}
		private void StartAction (object sender, EventArgs e)
		{
			// Passing true sets IsTransform and starts the fade; SceneManager.SwitchScene maps
			// MainMenu to LevelSelect once the effect is in FadeOut.
			SceneManager.FadeEffectAndSwitchScene (true);
		}
		private void SettingsAction (object sender, EventArgs e)
		{
			// Passing false starts only the fade and leaves IsTransform unset, so the scene stays
			// MainMenu and only the page changes.
			SceneManager.FadeEffectAndSwitchScene (false);
			isChange = true;
		}
		private void GobackAction (object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene (false);
			isChange = true;
		}
		private void ResetGameData (object sender, EventArgs e)
		{
			resetPanel.Visible = true;
		}
		private void CancelResetAction (object sender, EventArgs e)
		{
			resetPanel.Visible = false;
		}
		private void SureResetAction (object sender, EventArgs e)
		{
			// The panel is hidden after the data is reset, which gives input back to the settings
			// page.
			GameData.ResetData ();
			resetPanel.Visible = false;
		}

		public override void Update (GameTime gameTime)
		{
			// The component stays active in every scene, so this check keeps it idle outside the
			// menu.
			if (SceneManager.CurrentScene != SceneManager.GameScene.MainMenu) {
				return;
			}

			HandleInput ();
			UpdateUI ();

			base.Update (gameTime);
		}
		private void HandleInput (){
			// Back or Escape exits the game on the general page; on the settings page it acts like
			// the back button.
			if (GamePad.GetState (PlayerIndex.One).Buttons.Back == ButtonState.Pressed || KeyboardManager.IsKeyPress (Keys.Escape)) {
				if (menuState == MenuState.General) {
					game.Exit ();
				} else {
					SceneManager.FadeEffectAndSwitchScene (false);
					isChange = true;
				}
			}

			// Enter starts the scene switch from either page.
			if (KeyboardManager.IsKeyPress (Keys.Enter)) {
				SceneManager.FadeEffectAndSwitchScene (true);
			}
		}
		private void UpdateUI (){
			if (menuState == MenuState.General) {
				btnStart.Update ();
				btnSettings.Update ();

				// The page flips mid-transition, at FadeOut, so the change happens while the
				// screen is covered.
				if (SceneManager.TransformEffect.CurrentState == TransformEffect.TransformState.FadeOut && isChange) {
					menuState = MenuState.Settings;
					isChange = false;
				}
			} else if (resetPanel.Visible) {
				resetPanel.Update ();
			} else {
				btnReset.Update ();
				btnGoback.Update ();
				boxMusic.Update ();
				boxSound.Update ();

				if (SceneManager.TransformEffect.CurrentState == TransformEffect.TransformState.FadeOut && isChange) {
					menuState = MenuState.General;
					isChange = false;
				}
			}

			// This runs every frame on both pages. An Enabled box means muted (volume 0, icon
			// off), and NotEnabled gives volume 1, which is pushed to MediaPlayer right away.
			if (boxMusic.CurrentState == XUICheckBox.State.Enabled) {
				iconMusic.CurrentState = XUICheckBox.State.NotEnabled;
				GameSettings.MusicVolume = 0;
				MediaPlayer.Volume = GameSettings.MusicVolume;
			} else {
				iconMusic.CurrentState = XUICheckBox.State.Enabled;
				GameSettings.MusicVolume = 1;
				MediaPlayer.Volume = GameSettings.MusicVolume;
			}

			// Only GameSettings.SoundVolume is set here; nothing in this class applies it to a
			// player.
			if (boxSound.CurrentState == XUICheckBox.State.Enabled) {
				iconSound.CurrentState = XUICheckBox.State.NotEnabled;
				GameSettings.SoundVolume = 0;
			} else {
				iconSound.CurrentState = XUICheckBox.State.Enabled;
				GameSettings.SoundVolume = 1;
			}
		}

		public override void Draw (GameTime gameTime)
		{
			if (SceneManager.CurrentScene != SceneManager.GameScene.MainMenu) {
				return;
			}

			DrawMenu ();
		}
		private void DrawMenu (){
			spriteBatch.Begin ();
			// The background is drawn first at the tempRange offset, so the controls appear over
			// it.
			GameSettings.Draw (spriteBatch, t2dBackground, new Vector2 (0, GameMain.tempRange), 4f);

			if (menuState == MenuState.General) {
				btnStart.Draw (spriteBatch);
				btnSettings.Draw (spriteBatch);
			} else {
				btnReset.Draw (spriteBatch);
				btnGoback.Draw (spriteBatch);
				boxMusic.Draw (spriteBatch);
				boxSound.Draw (spriteBatch);
				iconMusic.Draw (spriteBatch);
				iconSound.Draw (spriteBatch);
			}

			if (resetPanel.Visible) {
				// The mask is drawn before the panel, so it dims the page behind the dialog. It
				// starts at tempRange and is ScreenWidth times twice SCREEN_SCALE_X wide.
				spriteBatch.Draw (t2dMask, new Rectangle (0, GameMain.tempRange, (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X * 2), (int)(GameSettings.ScreenHeight * GameSettings.SCREEN_SCALE_Y * 2 + GameMain.tempRange)), Color.White);
				resetPanel.Draw (spriteBatch);
			}
				// This closes the Begin call made at the top of DrawMenu; every draw above must
				// come before it.
				spriteBatch.End ();
		}
		#endregion
	}
}
