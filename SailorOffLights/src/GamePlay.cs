/*
 * Runs the in-level scene. Initialization loads the HUD, pause, win and tutorial textures once and
 * cuts the sprite sheets into frame rectangles. Each frame then advances a phase machine held in
 * the static GameState (Init, Start, Pause, Win, Pass, Lose). In Start it steps the tutorial, the
 * level manager, coin and anchor collisions, traps, teleports, water and the bobbing and frame
 * animations; reaching the anchor leads through Win to Pass, where the best coin count per level
 * is saved and later levels and stages are flagged. Button handlers and the Back key only set a
 * flag and start a fade, and Update performs the return to level select, the replay or the advance
 * to the next level once the shared transform effect reaches FadeOut. Draw mirrors the phase,
 * layering the level objects, HUD, win and pause panels, tutorial masks and letterbox bars, with
 * much state shared through the statics of LevelData and GameData.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using XUILibrary;

namespace SailorOffLights
{
	/// <summary>
	/// Scene component whose Update and Draw return at once unless SceneManager reports GamePlay as
	/// the current scene, so it can stay registered while other scenes run.
	/// </summary>
	public class GamePlay : SceneBase
	{
		private Texture2D t2dPause;
		private XUIButton btnRestart;
		private XUIButton btnGoback;
		private XUIButton btnResume;
		private Texture2D t2dSmallMoney;
		private Texture2D t2dMenu;
		private XUIButton btnReset;
		private XUIButton btnPause;
		private Texture2D t2dGetMoney;
		#region 取得金幣畫面位置
		/// <summary>
		/// Three win-panel slots, one per coin collected this run; the Pass drawing indexes them
		/// with tempMoney.
		/// </summary>
		private Vector2[] getMoney;
		#endregion
		private Texture2D t2dWin;
		private XUIButton btnNextLevel;
		private XUIButton btnReplay;
		private XUIButton btnWinGoback;
		/// <summary>
		/// Millisecond accumulator shared by the Win delay (2000 ms) and the Lose delay (1500 ms);
		/// each branch zeroes it when its delay runs out.
		/// </summary>
		private int winTime;

		/// <summary>
		/// Static so that other code can read or change the phase; Reset forces it back to Start.
		/// </summary>
		public static GameState GameState;

		#region 關卡場景轉換
		/// <summary>
		/// These three flags defer scene changes: a handler sets one and starts a fade, and Update
		/// acts on it only when the transform effect reaches FadeOut, clearing the flag first so
		/// the work runs once.
		/// </summary>
		private bool isGoBack;
		private bool isReplay;
		private bool isGoLevel;
		#endregion

		/// <summary>
		/// Level manager; it is updated in the Start phase (on level 1 only after tutorial step 3
		/// has ended) and drawn first every frame.
		/// </summary>
		private LevelManager lm;

		/// <summary>
		/// 傳送點的素材範圍。
		/// </summary>
		private Rectangle[] teleportSource;

		/// <summary>
		/// 傳送點更新計數值。
		/// </summary>
		private int teleportNumber;

		/// <summary>
		/// 水的素材範圍。
		/// </summary>
		private Rectangle[] waterSource;

		/// <summary>
		/// 水更新計數值。
		/// </summary>
		private int waterNumber;

		/// <summary>
		/// 動畫時間。
		/// </summary>
		private int animationTime;

		/// <summary>
		/// 第二組動畫時間。
		/// </summary>
		private int animationTime2;

		/// <summary>
		/// 金幣的素材範圍。
		/// </summary>
		private Rectangle[][] moneySR;

		/// <summary>
		/// 固定點的素材範圍。
		/// </summary>
		private Rectangle[][] anchorSR;

		/// <summary>
		/// 捕鳥陷阱的素材範圍。
		/// </summary>
		private Rectangle[] trapSR;

		/// <summary>
		/// 捕鳥陷阱移動數值。
		/// </summary>
		public static byte MoveValue;

		/// <summary>
		/// 捕鳥陷阱移動速度。
		/// </summary>
		private byte moveSpeed;
		
		/// <summary>
		/// 捕鳥陷阱狀態
		/// </summary>
		public static TrapState TrapState;
		
		/// <summary>
		/// 等待時間。
		/// </summary>
		private int trapTime;

		/// <summary>
		/// 開關素材。
		/// </summary>
		private Texture2D[] t2dButtery;

		/// <summary>
		/// 卡通素材。
		/// </summary>
		private Texture2D t2dCartoon;

		/// <summary>
		/// 點擊素材。
		/// </summary>
		private Texture2D t2dClick;

		/// <summary>
		/// 圓形素材。
		/// </summary>
		private Texture2D t2dCircle;

		/// <summary>
		/// 空白素材。
		/// </summary>
		private Texture2D t2dBlank;

		/// <summary>
		/// 教學素材。
		/// </summary>
		private Texture2D[] t2dHelp;

		/// <summary>
		/// 教學模式。
		/// </summary>
		public static HelpMode[] helpMode;

		/// <summary>
		/// 卡通教學Ｙ座標。
		/// </summary>
		private int cartoonPosY;

		/// <summary>
		/// 金幣更新計數。
		/// </summary>
		public static byte moneyNumber;

		/// <summary>
		/// 固定點更新計數。
		/// </summary>
		public static byte anchorNumber;

		/// <summary>
		/// Drawn once for each bubble still above the bottom edge of the screen, only during Win
		/// and Lose.
		/// </summary>
		private Texture2D t2dBubble;

		/// <summary>
		/// Set while a tutorial step is showing; UpdateUI stops updating the HUD reset and pause
		/// buttons while it is true, although they are still drawn.
		/// </summary>
		public static bool IsHelpping;

		/// <summary>
		/// 暫時紀錄金幣變數。
		/// </summary>
		private int tempMoney;

		/// <summary>
		/// 陰影素材。
		/// </summary>
		private Texture2D t2dShadow;

		/// <summary>
		/// Stretched over the letterbox bars at the end of DrawGameObject.
		/// </summary>
		private Texture2D t2dBlack;

		public GamePlay(Game game) : base(game)
		{
		}

		public override void Initialize()
		{
			// Everything is loaded and laid out before the base initialization runs.
			InitGameObject();
			base.Initialize();
		}

		private void InitGameObject()
		{
			lm = new LevelManager(game);
			// Textures must load first, because the frame rectangles built further down read the
			// widths and heights of LevelData textures.
			LevelData.LoadTexture();

			// Reset below sets Visible on every coin and on the anchor, so these objects must
			// exist before it is called.
			for (int i = 0; i < LevelData.Money.Length; i++) {
				LevelData.Money[i] = new FixedObject(Vector2.Zero);
			}
			LevelData.Anchor = new FixedObject(new Vector2(694, 372));

			#region 暫停UI宣告 素材載入
			t2dPause = XUIHelper.LoadTexture("Texture/Pause/background");
			Texture2D t2dGoback = XUIHelper.LoadTexture("Texture/Pause/btnGoback");
			// Button positions are in design units multiplied by the screen scale, with
			// GameMain.tempRange added to Y so they move down with the letterbox offset; the scale
			// of 2 × screen scale matches the factor 2 used when textures are drawn.
			btnGoback = new XUIButton(t2dGoback, new Vector2(1000 * GameSettings.SCREEN_SCALE_X,1000 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), Goback);
			btnGoback.ScaleX = GameSettings.SCREEN_SCALE_X * 2;
			btnGoback.ScaleY = GameSettings.SCREEN_SCALE_Y * 2;

			Texture2D t2dResume = XUIHelper.LoadTexture("Texture/Pause/btnResume");
			// Resume closes the pause menu through ResumeAction, which sets Start again and
			// resumes paused music.
			btnResume = new XUIButton(t2dResume, new Vector2(560 * GameSettings.SCREEN_SCALE_X, 780 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), ResumeAction);
			btnResume.ScaleX = GameSettings.SCREEN_SCALE_X * 2;
			btnResume.ScaleY = GameSettings.SCREEN_SCALE_Y * 2;

			Texture2D t2dRestart = XUIHelper.LoadTexture("Texture/Pause/btnRestart");
			// The pause menu's restart button shares ResetAction with the HUD reset button and the
			// win-panel replay button, so all three replay the level through the same fade path.
			btnRestart = new XUIButton(t2dRestart, new Vector2(120 * GameSettings.SCREEN_SCALE_X, 1000 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), ResetAction);
			btnRestart.ScaleX = GameSettings.SCREEN_SCALE_X * 2;
			btnRestart.ScaleY = GameSettings.SCREEN_SCALE_Y * 2;
			#endregion

			#region 遊戲畫面材料-小金幣，選單背景
			t2dSmallMoney = XUIHelper.LoadTexture("Texture/Game/money");
			t2dMenu = XUIHelper.LoadTexture("Texture/Game/menu");
			#endregion

			#region 遊戲畫面材料-左上方按鈕(重置、暫停)
			Texture2D t2dReset = XUIHelper.LoadTexture("Texture/Game/btnReset");
			// The HUD reset and pause buttons only receive input in the Start phase while no
			// tutorial step is showing.
			btnReset = new XUIButton(t2dReset, new Vector2(1260 * GameSettings.SCREEN_SCALE_X, 32 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), ResetAction);
			btnReset.ScaleX = GameSettings.SCREEN_SCALE_X * 2;
			btnReset.ScaleY = GameSettings.SCREEN_SCALE_Y * 2;

			Texture2D t2dPauseButton = XUIHelper.LoadTexture("Texture/Game/btnPause");
			btnPause = new XUIButton(t2dPauseButton, new Vector2(1360 * GameSettings.SCREEN_SCALE_X, 42 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), PauseAction);
			btnPause.ScaleX = GameSettings.SCREEN_SCALE_X * 2;
			btnPause.ScaleY = GameSettings.SCREEN_SCALE_Y * 2;
			#endregion

			#region 遊戲畫面材料-過關畫面素材
			t2dWin = XUIHelper.LoadTexture("Texture/Win/background");
			t2dGetMoney = XUIHelper.LoadTexture("Texture/Win/money");

			#region 遊戲畫面材料-過關畫面取得砂金位置
			// Slots sit at x 172, 606 and 1034 design units on a common row at y 658.
			getMoney = new Vector2[3];
			getMoney[0] = new Vector2(172 * GameSettings.SCREEN_SCALE_X, 658 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange);
			getMoney[1] = new Vector2(606 * GameSettings.SCREEN_SCALE_X, 658 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange);
			getMoney[2] = new Vector2(1034 * GameSettings.SCREEN_SCALE_X, 658 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange);
			#endregion

			Texture2D t2dWinReplay = XUIHelper.LoadTexture("Texture/Win/btnReplay");
			// The replay, next-level and back buttons line up 300 design units apart, and all
			// three are offset from the replay texture's width.
			btnReplay = new XUIButton(t2dWinReplay, new Vector2((GameSettings.ScreenWidth / 2 - t2dWinReplay.Width) * GameSettings.SCREEN_SCALE_X, 1500 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), ResetAction);
			btnReplay.ScaleX = GameSettings.SCREEN_SCALE_X * 2;
			btnReplay.ScaleY = GameSettings.SCREEN_SCALE_Y * 2;

			Texture2D t2dWinNextLevel = XUIHelper.LoadTexture("Texture/Win/btnNextLevel");
			btnNextLevel = new XUIButton(t2dWinNextLevel, new Vector2((GameSettings.ScreenWidth / 2 - t2dWinReplay.Width + 300) * GameSettings.SCREEN_SCALE_X, 1500 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), NextLevelAction);
			btnNextLevel.ScaleX = GameSettings.SCREEN_SCALE_X * 2;
			btnNextLevel.ScaleY = GameSettings.SCREEN_SCALE_Y * 2;

			Texture2D t2dWinGoback = XUIHelper.LoadTexture("Texture/Win/btnGoback");
			btnWinGoback = new XUIButton(t2dWinGoback, new Vector2((GameSettings.ScreenWidth / 2 - t2dWinReplay.Width + 600) * GameSettings.SCREEN_SCALE_X, 1500 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), GobackLevelMenu);
			btnWinGoback.ScaleX = GameSettings.SCREEN_SCALE_X * 2;
			btnWinGoback.ScaleY = GameSettings.SCREEN_SCALE_Y * 2;
			#endregion

			// Init is only transient here: Reset on the next line moves the phase straight to
			// Start.
			GameState = GameState.Init;
			Reset();

			#region 遊戲素材選取設定
			//傳送點素材
			teleportSource = new Rectangle[8];
			// The teleport sheet is cut into eight equal columns; with integer division a width of
			// 800 gives 100-pixel frames at x 0, 100, …, 700, which teleportNumber cycles through.
			for (int i = 0; i < teleportSource.Length; i++) {
				teleportSource[i] = new Rectangle(LevelData.T2dTeleportStart[0].Width / 8 * i, 0, LevelData.T2dTeleportStart[0].Width / 8, LevelData.T2dTeleportStart[0].Height);
			}

			//水素材
			waterSource = new Rectangle[4];
			// The water sheet is cut into four columns, matched by waterNumber wrapping over 0–3.
			for (int i = 0; i < waterSource.Length; i++) {
				waterSource[i] = new Rectangle(LevelData.T2dWater[0].Width / 4 * i, 0, LevelData.T2dWater[0].Width / 4, LevelData.T2dWater[0].Height);
			}

			//金幣動畫素材 
			moneySR = new Rectangle[2][];
			// The coin sheet has eleven columns: row 0 takes the first ten as the animation that
			// moneyNumber cycles over 0–9, and row 1 holds only the eleventh as a still frame.
			moneySR[0] = new Rectangle[10];
			for (int i = 0; i < moneySR[0].Length; i++) {
				moneySR[0][i] = new Rectangle(LevelData.T2dMoney.Width / 11 * i, 0, LevelData.T2dMoney.Width / 11, LevelData.T2dMoney.Height);
			}
			moneySR[1] = new Rectangle[1];
			moneySR[1][0] = new Rectangle(LevelData.T2dMoney.Width / 11 * 10, 0, LevelData.T2dMoney.Width / 11, LevelData.T2dMoney.Height);

			//固定點動畫素材
			anchorSR = new Rectangle[2][];
			// The anchor sheet has ten columns: nine animation frames for anchorNumber (0–8), with
			// the tenth kept alone in row 1.
			anchorSR[0] = new Rectangle[9];
			for (int i = 0; i < anchorSR[0].Length; i++) {
				anchorSR[0][i] = new Rectangle(LevelData.T2dAnchor.Width / 10 * i, 0, LevelData.T2dAnchor.Width / 10, LevelData.T2dAnchor.Height);
			}
			anchorSR[1] = new Rectangle[1];
			anchorSR[1][0] = new Rectangle(LevelData.T2dAnchor.Width / 10 * 9, 0, LevelData.T2dAnchor.Width / 10, LevelData.T2dAnchor.Height);

			#region 捕鳥陷阱素材
			// Only allocated here; Draw refills the four rectangles every frame from MoveValue.
			trapSR = new Rectangle[4];
			#endregion
			#endregion

			#region 教學素材
			t2dCartoon = XUIHelper.LoadTexture("Texture/Help/cartoon");
			t2dClick = XUIHelper.LoadTexture("Texture/Help/click");
			t2dCircle = XUIHelper.LoadTexture("Texture/Help/circle");
			t2dBlank = XUIHelper.LoadTexture("Texture/Help/blank");

			// Indices 0–6 are used by tutorial steps 1–7 in DrawHelpMode.
			t2dHelp = new Texture2D[7];
			t2dHelp[0] = XUIHelper.LoadTexture("Texture/Help/win");
			t2dHelp[1] = XUIHelper.LoadTexture("Texture/Help/light");
			t2dHelp[2] = XUIHelper.LoadTexture("Texture/Help/buttery");
			t2dHelp[3] = XUIHelper.LoadTexture("Texture/Help/collide");
			t2dHelp[4] = XUIHelper.LoadTexture("Texture/Help/switch");
			t2dHelp[5] = XUIHelper.LoadTexture("Texture/Help/angry");
			t2dHelp[6] = XUIHelper.LoadTexture("Texture/Help/teleport");
			#endregion

			// Battery gauge frames b0 to b6; Draw picks one with SwitchNumber / 3.
			t2dButtery = new Texture2D[7];
			for (int i = 0; i < t2dButtery.Length; i++) {
				t2dButtery[i] = XUIHelper.LoadTexture("Texture/Battery/b" + i);
			}

			t2dBubble = XUIHelper.LoadTexture("Texture/GameObject/bubble");
			t2dShadow = XUIHelper.LoadTexture("Texture/GameObject/shadow");

			t2dBlack = XUIHelper.LoadTexture("Texture/Help/black");
		}

		#region 過關後選取關卡返回關卡選單按鈕事件
		/// <summary>
		/// Win-panel back button: it clears this level's run coins, chooses the level-select page
		/// for the current level and restarts the menu track, while the scene switch itself waits
		/// for the fade in Update.
		/// </summary>
		private void GobackLevelMenu(object sender, EventArgs e)
		{
			isGoBack = true;
			SceneManager.FadeEffectAndSwitchScene(false);
			Reset();
			GameData.TempGetMoney[GameData.CurrentLevel - 1] = 0;
			// Reset has just set Start; restoring Pass keeps the win panel drawn and its buttons
			// live while the fade runs.
			GameState = GameState.Pass;

			// Ten levels per stage: 1–10 map to One, 11–20 to Two, 21–30 to Three, 31–40 to Four
			// and anything above 40 to Five, so level 25 opens the page for Three.
			if (GameData.CurrentLevel <= 10) {
				LevelSelect.stageSelect = StageSelect.One;
			} else if (GameData.CurrentLevel > 10 &&
					 GameData.CurrentLevel <= 20) {
				LevelSelect.stageSelect = StageSelect.Two;
			} else if (GameData.CurrentLevel > 20 &&
					 GameData.CurrentLevel <= 30) {
				LevelSelect.stageSelect = StageSelect.Three;
			} else if (GameData.CurrentLevel > 30 &&
					 GameData.CurrentLevel <= 40) {
				LevelSelect.stageSelect = StageSelect.Four;
			} else {
				LevelSelect.stageSelect = StageSelect.Five;
			}

			// The track is stopped and then played only once stopped, so the menu music starts
			// from its beginning.
			MediaPlayer.Stop();
			if (MediaPlayer.State == MediaState.Stopped) {
				MediaPlayer.Play(LevelData.bgm[0]);
			}
		}
		#endregion

		#region 回關卡選單按按鈕事件
		/// <summary>
		/// Same steps as GobackLevelMenu, except that GameState is left as Reset set it (Start);
		/// the pause menu uses it, and so does NextLevelAction when the next stage is not yet open.
		/// </summary>
		private void Goback(object sender, EventArgs e)
		{
			isGoBack = true;
			SceneManager.FadeEffectAndSwitchScene(false);
			Reset();
			// Coins counted during this run are discarded, so leaving early never records them.
			GameData.TempGetMoney[GameData.CurrentLevel - 1] = 0;

			if (GameData.CurrentLevel <= 10) {
				LevelSelect.stageSelect = StageSelect.One;
			} else if (GameData.CurrentLevel > 10 &&
					 GameData.CurrentLevel <= 20) {
				LevelSelect.stageSelect = StageSelect.Two;
			} else if (GameData.CurrentLevel > 20 &&
					 GameData.CurrentLevel <= 30) {
				LevelSelect.stageSelect = StageSelect.Three;
			} else if (GameData.CurrentLevel > 30 &&
					 GameData.CurrentLevel <= 40) {
				LevelSelect.stageSelect = StageSelect.Four;
			} else {
				LevelSelect.stageSelect = StageSelect.Five;
			}


			MediaPlayer.Stop();
			if (MediaPlayer.State == MediaState.Stopped) {
				MediaPlayer.Play(LevelData.bgm[0]);
			}
		}
		#endregion

		/// <summary>
		/// 遊戲中重設關卡狀態。
		/// </summary>
		private void Reset()
		{
			// Puts the per-run state back to the level start without reloading the layout; callers
			// that need the level rebuilt also call LevelData.SetLevelData.
			LevelData.EatNumber = 0;
			GameState = GameState.Start;
			LevelData.EffectDir = true;

			foreach (FixedObject money in LevelData.Money) {
				money.Visible = true;
			}
			LevelData.Anchor.Visible = true;

			// The shared trap cycle restarts at the bottom with zero offset.
			TrapState = TrapState.Bottom;
			MoveValue = 0;

			// All movement and mood flags of the player go back to idle, with its animation frame
			// and collision count cleared.
			LevelData.Player.IsSlip = false;
			LevelData.Player.IsStart = false;
			LevelData.Player.IsSpeedUp = false;
			LevelData.Player.IsStop = false;
			LevelData.Player.IsDie = false;
			LevelData.Player.IdleTime = 0;
			LevelData.Player.CollideNumber = 0;
			LevelData.Player.StateAnimation = StateAnimation.Idle;
			LevelData.Player.AnimationNumber = 0;
			LevelData.Player.WalkOrSlip = false;

			// Zeroing SwitchNumber also puts the battery gauge back on frame 0.
			LevelData.SwitchNumber = 0;
		}

		#region 遊戲畫面重設動作事件
		private void ResetAction(object sender, EventArgs e)
		{
			// This only starts the fade and flags the replay; the level is reloaded in Update on
			// FadeOut. Music paused by PauseAction or by the win is resumed here.
			SceneManager.FadeEffectAndSwitchScene(false);
			isReplay = true;
			if (MediaPlayer.State == MediaState.Paused) {
				MediaPlayer.Resume();
			}
		}
		#endregion

		#region 顯示暫停選單按鈕事件
		private void PauseAction(object sender, EventArgs e)
		{
			// Pausing also stops Player.Update, because Update skips it in this phase.
			GameState = GameState.Pause;
			if (MediaPlayer.State == MediaState.Playing) {
				MediaPlayer.Pause();
			}
		}
		#endregion

		#region 暫停畫面繼續遊戲事件
		private void ResumeAction(object sender, EventArgs e)
		{
			// Resuming only sets the phase and resumes music paused by PauseAction; the HUD
			// buttons take input again from the next UpdateUI.
			GameState = GameState.Start;
			if (MediaPlayer.State == MediaState.Paused) {
				MediaPlayer.Resume();
			}
		}
		#endregion

		#region 過關畫面下一關動作事件
		private void NextLevelAction(object sender, EventArgs e)
		{
			// The fade starts first; the checks below then either return to level select through
			// Goback or flag the advance.
			SceneManager.FadeEffectAndSwitchScene(false);

			//判斷是否有砂金限制
			if (GameData.CurrentLevel == 10 && GameData.CurrentMoney < 20) {
				// Levels 10, 20, 30 and 40 end a stage: going on needs at least 20, 50, 80 or 110
				// total coins, the same thresholds that set IsStageLock in HandleGameState, and
				// otherwise Goback runs.
				Goback(sender, e);
				return;
			}
			if (GameData.CurrentLevel == 20 && GameData.CurrentMoney < 50) {
				Goback(sender, e);
				return;
			}
			if (GameData.CurrentLevel == 30 && GameData.CurrentMoney < 80) {
				Goback(sender, e);
				return;
			}
			// && binds tighter than ||, so level 50 always returns to the menu whatever the coin
			// total.
			if (GameData.CurrentLevel == 40 && GameData.CurrentMoney < 110 || GameData.CurrentLevel == 50) {
				Goback(sender, e);
				return;
			}
			// CurrentLevel is incremented later in Update, so the music checks below still see the
			// level just finished.
			isGoLevel = true;

			#region 下一關音樂判斷
			// Finishing the last level of a stage switches to the next stage's track (bgm[2] to
			// bgm[5]); within a stage, the track paused at the win simply resumes.
			if (GameData.CurrentLevel == 10) {
				MediaPlayer.Stop();
				if (MediaPlayer.State == MediaState.Stopped) {
					MediaPlayer.Play(LevelData.bgm[2]);
				}
			} else if (GameData.CurrentLevel == 20) {
				MediaPlayer.Stop();
				if (MediaPlayer.State == MediaState.Stopped) {
					MediaPlayer.Play(LevelData.bgm[3]);
				}
			} else if (GameData.CurrentLevel == 30) {
				MediaPlayer.Stop();
				if (MediaPlayer.State == MediaState.Stopped) {
					MediaPlayer.Play(LevelData.bgm[4]);
				}
			} else if (GameData.CurrentLevel == 40) {
				MediaPlayer.Stop();
				if (MediaPlayer.State == MediaState.Stopped) {
					MediaPlayer.Play(LevelData.bgm[5]);
				}
			} else {
				if (MediaPlayer.State == MediaState.Paused) {
					MediaPlayer.Resume();
				}
			}
			#endregion
		}
		#endregion

		public override void Update(GameTime gameTime)
		{
			#region 限制更新範圍
			// The component is updated every frame, so all work is skipped unless this scene is
			// current.
			if (SceneManager.CurrentScene != SceneManager.GameScene.GamePlay) {
				return;
			}
			#endregion

			// Back key: in Pause it resumes; in Start it closes the current tutorial step or
			// otherwise pauses; in Pass it leaves for level select the same way GobackLevelMenu
			// does.
			if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed) {
				if (GameState == GameState.Pause) {
					if (MediaPlayer.State == MediaState.Paused) {
						MediaPlayer.Resume();
					}
					GameState = GameState.Start;
				} else if (GameState == GameState.Start) {
					// Steps are tested in order, so one press affects only the earliest active
					// step; step 0 takes two presses, Start to Click and then Click to End.
					if (helpMode[0] == HelpMode.Click) {
						helpMode[0] = HelpMode.End;
					} else if (helpMode[0] == HelpMode.Start) {
						helpMode[0] = HelpMode.Click;
					} else if (helpMode[1] == HelpMode.Start) {
						helpMode[1] = HelpMode.End;
					} else if (helpMode[2] == HelpMode.Start) {
						helpMode[2] = HelpMode.End;
					} else if (helpMode[3] == HelpMode.Start) {
						helpMode[3] = HelpMode.End;
					} else if (helpMode[4] == HelpMode.Start) {
						helpMode[4] = HelpMode.End;
					} else if (helpMode[5] == HelpMode.Start) {
						helpMode[5] = HelpMode.End;
					} else if (helpMode[6] == HelpMode.Start) {
						helpMode[6] = HelpMode.End;
					} else if (helpMode[7] == HelpMode.Start) {
						helpMode[7] = HelpMode.End;
					} else {
						GameState = GameState.Pause;
						if (MediaPlayer.State == MediaState.Playing) {
							MediaPlayer.Pause();
						}
					}
				} else if (GameState == GameState.Pass) {
					// Mirrors GobackLevelMenu, including putting Pass back after Reset so the win
					// panel stays on screen during the fade.
					isGoBack = true;
					SceneManager.FadeEffectAndSwitchScene(false);
					Reset();
					GameState = GameState.Pass;
					GameData.TempGetMoney[GameData.CurrentLevel - 1] = 0;

					if (GameData.CurrentLevel <= 10) {
						LevelSelect.stageSelect = StageSelect.One;
					} else if (GameData.CurrentLevel > 10 &&
							 GameData.CurrentLevel <= 20) {
						LevelSelect.stageSelect = StageSelect.Two;
					} else if (GameData.CurrentLevel > 20 &&
							 GameData.CurrentLevel <= 30) {
						LevelSelect.stageSelect = StageSelect.Three;
					} else if (GameData.CurrentLevel > 30 &&
							 GameData.CurrentLevel <= 40) {
						LevelSelect.stageSelect = StageSelect.Four;
					} else {
						LevelSelect.stageSelect = StageSelect.Five;
					}

					MediaPlayer.Stop();
					if (MediaPlayer.State == MediaState.Stopped) {
						MediaPlayer.Play(LevelData.bgm[0]);
					}
				}
			}

			#region 遊戲邏輯
			// The phase machine runs first, then the player, the UI buttons and any pending scene
			// change, in that order.
			HandleGameState(gameTime);
			#endregion

			#region 遊戲暫停
			if (GameState != GameState.Pause) {
				// The player keeps updating in every phase but Pause, including Init, Win, Lose
				// and Pass.
				LevelData.Player.Update(gameTime);
			}
			#endregion

			UpdateUI();

			#region 場景轉換處理
			// Pending scene changes are carried out only when the shared fade reports FadeOut;
			// each flag is cleared before its work so the work runs once.
			if (SceneManager.TransformEffect.CurrentState == TransformEffect.TransformState.FadeOut) {
				if (isGoBack) {
					isGoBack = false;
					GameState = GameState.Start;
					tempMoney = 0;
					SceneManager.SetScreen(SceneManager.GameScene.LevelSelect);
				}

				if (isReplay) {
					isReplay = false;
					Reset();
					tempMoney = 0;
					GameData.TempGetMoney[GameData.CurrentLevel - 1] = 0;
					// The layout is rebuilt from the current level's data after Reset has cleared
					// the per-run state.
					LevelData.SetLevelData(GameData.CurrentLevel);
					// Replaying also hands the music to LevelSelect.ControlMusic with the current
					// game time.
					LevelSelect.ControlMusic(gameTime);
					GameState = GameState.Start;
				}

				if (isGoLevel) {
					isGoLevel = false;
					// The level advances before Reset and SetLevelData so that both, and the
					// TempGetMoney index, refer to the new level; finishing level 7 loads level 8
					// and clears TempGetMoney[7].
					GameData.CurrentLevel ++;
					Reset();
					tempMoney = 0;
					GameData.TempGetMoney[GameData.CurrentLevel - 1] = 0;
					LevelData.SetLevelData(GameData.CurrentLevel);
					GameState = GameState.Start;
				}
			}
			#endregion

			base.Update(gameTime);
		}

		/// <summary>
		/// 遊戲邏輯處理。
		/// </summary>
		private void UpdateGameLogic(GameTime gameTime)
		{
			#region 玩家碰撞金幣邏輯
			// A coin counts when the player's collider meets a box shifted 20 scaled pixels right
			// and down from the coin and sized by its scaled width and height; the Visible check
			// stops a coin being counted twice.
			foreach (FixedObject money in LevelData.Money) {
				if (LevelData.Player.Collider.Intersects(new Rectangle((int)(money.Position.X + 20 * GameSettings.SCREEN_SCALE_X), (int)(money.Position.Y + 20 * GameSettings.SCREEN_SCALE_Y),
				                   (int)(money.Width * GameSettings.SCREEN_SCALE_X), (int)(money.Height * GameSettings.SCREEN_SCALE_Y))) && money.Visible) {
					LevelData.seMoney.Play(GameSettings.SoundVolume, 0f, 0f);
					LevelData.EatNumber++;
					GameData.TempGetMoney[GameData.CurrentLevel - 1]++;
					money.Visible = false;
					// tempMoney keeps the coins of this run for the win panel, apart from the
					// saved per-level count.
					tempMoney++;
				}
			}
			#endregion

			#region 玩家碰撞固定點邏輯
			// The anchor uses the same shifted box as the coins and only counts while it is
			// visible.
			if (LevelData.Player.Collider.Intersects(new Rectangle((int)(LevelData.Anchor.Position.X + 20 * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Anchor.Position.Y + 20 * GameSettings.SCREEN_SCALE_Y),
					(int)(LevelData.Anchor.Width * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Anchor.Height * GameSettings.SCREEN_SCALE_Y))) && LevelData.Anchor.Visible) {
				LevelData.seAnchor.Play(GameSettings.SoundVolume, 0f, 0f);
				LevelData.seBubble.Play(GameSettings.SoundVolume, 0f, 0f);
				// Touching the anchor ends play: the phase becomes Win, whose branch lets the
				// bubbles run for 2000 ms before Pass.
				GameState = GameState.Win;
				LevelData.Player.StateAnimation = StateAnimation.Win;
				LevelData.Anchor.Visible = false;
				LevelData.Player.AnimationNumber = 0;
			}
			#endregion

			#region 更新傳送點邏輯
			// Both teleport lists are updated every Start frame; drawing uses separate textures
			// for each list.
			foreach (Teleport teleport in LevelData.Teleport) {
				teleport.Update();
			}
			foreach (Teleport teleport in LevelData.TeleportBlue) {
				teleport.Update();
			}
			#endregion

			#region 更新開關邏輯
			foreach (Buttow buttow in LevelData.Buttow) {
				buttow.Update(gameTime);
			}
			#endregion

			#region 更新陷阱
			foreach (Water water in LevelData.Water) {
				water.Update();
			}
			#endregion

			#region 更新陷阱
			foreach (Trap trap in LevelData.Trap) {
				trap.Update();
			}

			// One cycle drives every trap at once: it waits over 5000 ms at the bottom, rises with
			// a speed that grows by 2 each frame, holds over 1000 ms at the top, then falls 10 per
			// frame.
			if (LevelData.Trap.Count > 0) {
				switch (TrapState) {
					case TrapState.Bottom:
						trapTime += gameTime.ElapsedGameTime.Milliseconds;
						if (trapTime > 5000) {
							trapTime = 0;
							TrapState = TrapState.MoveUp;
							LevelData.seTrap.Play(GameSettings.SoundVolume, 0f, 0f);
						}
						break;
					case TrapState.MoveUp:
						// Byte arithmetic: the offsets run 2, 6, 12, 20, 30, 42, 56, 72, 90, 110,
						// so the tenth rising frame passes 100 and is clamped, and the peak stays
						// within a byte.
						moveSpeed += 2;
						MoveValue += moveSpeed;
						if (MoveValue >= 100) {
							moveSpeed = 0;
							MoveValue = 100;
							TrapState = TrapState.Top;
						}
						break;
					case TrapState.Top:
						trapTime += gameTime.ElapsedGameTime.Milliseconds;
						if (trapTime > 1000) {
							trapTime = 0;
							TrapState = TrapState.MoveDown;
						}
						break;
					case TrapState.MoveDown:
						// From 100, the fall takes ten frames to reach exactly 0.
						MoveValue -= 10;
						if (MoveValue <= 0) {
							MoveValue = 0;
							TrapState = TrapState.Bottom;
						}
						break;
				}
			}
			#endregion

			#region 遊戲畫面點擊鳥/切換方向/停止動作
			// Only the first touch, on the frame it is pressed, is tested against a 154 × 220
			// scaled box at the player's position.
			if (TouchManager.TouchCollection.Count > 0) {
				if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed) {
					if (TouchManager.IsTouchOver(new Rectangle((int)LevelData.Player.X, (int)LevelData.Player.Y,
						(int)(154 * GameSettings.SCREEN_SCALE_X), (int)(220 * GameSettings.SCREEN_SCALE_Y))) == true) {
						// A walking player reverses direction and is shifted 10 unscaled pixels
						// toward the new heading.
						if (LevelData.Player.StateAnimation == StateAnimation.Walk) {
							switch (LevelData.Player.Direction) {
								case Direction.Left: 
									LevelData.Player.Direction = Direction.Right;
									LevelData.Player.Position += new Vector2(10, 0);
									break;
								case Direction.Right:
									LevelData.Player.Direction = Direction.Left;
									LevelData.Player.Position -= new Vector2(10, 0);
									break;
								case Direction.Up:
									LevelData.Player.Direction = Direction.Down;
									LevelData.Player.Position += new Vector2(0, 10);
									break;
								case Direction.Down:
									LevelData.Player.Direction = Direction.Up;
									LevelData.Player.Position -= new Vector2(0, 10);
									break;
							}
						}

						// Ten taps while Cool make the player Happy and reset the mood timer and
						// the tap count.
						if (LevelData.Player.StateAnimation == StateAnimation.Cool) {
							LevelData.Player.TouchNumber += 1;
							if (LevelData.Player.TouchNumber >= 10) {
								LevelData.Player.StateAnimation = StateAnimation.Happy;
								LevelData.Player.MoodTime = 0;
								LevelData.Player.TouchNumber = 0;
							}
						}

						// This test comes after the Cool branch, so a tap that calms an Angry
						// player is not also counted as a Cool tap on the same frame.
						if (LevelData.Player.StateAnimation == StateAnimation.Angry) {
							LevelData.Player.StateAnimation = StateAnimation.Cool;
						}
					}
				}
			}
			#endregion

			#region 鳥死掉之後關卡重置邏輯
			// A hurt player marked dead restarts the level at once, without the fade used by Lose:
			// the layout is reloaded, the per-run state reset and the run's coins discarded.
			if (LevelData.Player.StateAnimation == StateAnimation.Hurt && LevelData.Player.IsDie) {
				LevelData.SetLevelData(GameData.CurrentLevel);
				Reset();
				tempMoney = 0;
				GameData.TempGetMoney[GameData.CurrentLevel - 1] = 0;
				LevelData.Player.IsDie = false;
				LevelData.Player.IsStop = false;
			}
			#endregion
		}
		
		/// <summary>
		/// 遊戲物件更新計數。
		/// </summary>
		private void UpdateItemEffect(GameTime gameTime)
		{
			#region 金幣在畫面中效果
			// Bobbing: coins and anchor drift 1 scaled pixel per frame between their base Y and 30
			// scaled pixels above it, while the shadow scale eases by 0.001 per frame within
			// 0.9–1; only the anchor decides when the direction flips, and the coins merely clamp.
			if (LevelData.EffectDir) {
				for (int i = 0; i < LevelData.Money.Length; i++) {
					LevelData.Money[i].SPosition -= new Vector2(0, 1 * GameSettings.SCREEN_SCALE_Y);
					if (LevelData.Money[i].SPosition.Y <= (LevelData.MoneyPosY[i] - 30 * GameSettings.SCREEN_SCALE_Y)) {
						LevelData.Money[i].SPosition = new Vector2(LevelData.Money[i].SPosition.X, LevelData.MoneyPosY[i] - 30 * GameSettings.SCREEN_SCALE_Y);
					}
				}
				LevelData.ShadowScale -= 0.001f;
				LevelData.ShadowScale = MathHelper.Clamp(LevelData.ShadowScale, 0.9f, 1f);

				LevelData.Anchor.SPosition -= new Vector2(0, 1 * GameSettings.SCREEN_SCALE_Y);
				if (LevelData.Anchor.SPosition.Y <= (LevelData.AnchorPosY - 30 * GameSettings.SCREEN_SCALE_Y)) {
					LevelData.Anchor.SPosition = new Vector2(LevelData.Anchor.SPosition.X, LevelData.AnchorPosY - 30 * GameSettings.SCREEN_SCALE_Y);
					LevelData.EffectDir = false;
				}
			} else {
				for (int i = 0; i < LevelData.Money.Length; i++) {
					LevelData.Money[i].SPosition += new Vector2(0, 1 * GameSettings.SCREEN_SCALE_Y);
					if (LevelData.Money[i].SPosition.Y >= LevelData.MoneyPosY[i]) {
						LevelData.Money[i].SPosition = new Vector2(LevelData.Money[i].SPosition.X, LevelData.MoneyPosY[i]);
					}
				}
				LevelData.ShadowScale += 0.001f;
				LevelData.ShadowScale = MathHelper.Clamp(LevelData.ShadowScale, 0.9f, 1f);

				LevelData.Anchor.SPosition += new Vector2(0, 1 * GameSettings.SCREEN_SCALE_Y);
				if (LevelData.Anchor.SPosition.Y >= LevelData.AnchorPosY) {
					LevelData.Anchor.SPosition = new Vector2(LevelData.Anchor.SPosition.X, LevelData.AnchorPosY);
					LevelData.EffectDir = true;
				}
			}
			#endregion

			#region 金幣、固定點動畫效果
			// animationTime always accumulates, but frames step only while the light box is
			// Enabled and only once the sum passes 150 ms; at 16 ms per frame that is every tenth
			// frame (160 ms).
			animationTime += gameTime.ElapsedGameTime.Milliseconds;
			if (LevelManager.boxLight.CurrentState == XUICheckBox.State.Enabled) {
				if (animationTime > 150) {
					moneyNumber++;
					if (moneyNumber > 9) {
						moneyNumber = 0;
					}
					anchorNumber++;
					if (anchorNumber > 8) {
						anchorNumber = 0;
					}
					animationTime = 0;
				}
			} else {
				moneyNumber = 0;
				anchorNumber = 0;
			}
			#endregion

			#region 水傳送閘動畫效果
			// Water and teleport frames share a second timer that runs only when the level has
			// water or teleports; the indexes wrap over 0–3 and 0–7 to match the four and eight
			// sheet columns.
			if (LevelData.Water.Count > 0 || LevelData.Teleport.Count > 0) {
				animationTime2 += gameTime.ElapsedGameTime.Milliseconds;
				if (animationTime2 > 150) {
					waterNumber++;
					if (waterNumber > 3) {
						waterNumber = 0;
					}
					teleportNumber++;
					if (teleportNumber > 7) {
						teleportNumber = 0;
					}
					animationTime2 = 0;
				}
			}
			#endregion
		}

		private void HandleGameState(GameTime gameTime)
		{
			// Init does nothing; Start runs the level; Win and Lose play bubbles and wait; Pause
			// and Pass have no branch here and leave their work to UpdateUI and the handlers.
			switch (GameState) {
				case GameState.Init: break; //初始化
				case GameState.Start:
					#region 教學處理
					// While a replay or a return is pending, all Start-phase work, the tutorial
					// included, is frozen until the fade completes.
					if (isGoBack || isReplay) {
						break;
					}
					HelpHandle();
					#endregion
					
					#region 一定先做這件事
					// On level 1 the level manager waits until tutorial step 3 has ended.
					if (GameData.CurrentLevel == 1) {
						if (helpMode[3] == HelpMode.End) {
							lm.Update(gameTime);
						}
					} else {
						lm.Update(gameTime);
					}
					#endregion
					
					#region 做這些事情
					UpdateGameLogic(gameTime); //更新遊戲邏輯
					UpdateItemEffect(gameTime); //更新遊戲物件更新計數
					#endregion
					
					#region 場景轉換特效開啟
					// Level-title band: FadeIn raises alpha by 0.02 per frame to 1, then FadeOut
					// lowers it back to 0 and marks it Complete, about 50 frames each way; Min and
					// Max clamp the float so the exact equality tests are reached.
					switch (LevelData.FadeState) {
						case TransformEffect.TransformState.FadeIn:
							LevelData.FadeAlpha = Math.Min(LevelData.FadeAlpha + 0.02f, 1f);
							if (LevelData.FadeAlpha == 1f) { //漸入結束
								LevelData.FadeState = TransformEffect.TransformState.FadeOut;
							}
							break;
						case TransformEffect.TransformState.FadeOut:
							LevelData.FadeAlpha = Math.Max(LevelData.FadeAlpha - 0.02f, 0f);
							if (LevelData.FadeAlpha == 0f) { //漸出結束
								LevelData.FadeState = TransformEffect.TransformState.Complete;
							}
							break;
					}
					#endregion
					break;
				#region 過關動作
				case GameState.Win:
					//泡泡更新
					foreach (Bubble bubble in LevelData.Bubbles) {
						// Bubbles keep moving during the Win delay, and Draw shows them only in
						// Win and Lose.
						bubble.Update(gameTime);
					}
					//泡泡結束動畫計時
					winTime += gameTime.ElapsedGameTime.Milliseconds;
					if (winTime > 2000) {
						winTime = 0;
						GameState = GameState.Pass;

						LevelData.seWin.Play(GameSettings.SoundVolume, 0f, 0f); //過關音效

						// The level music pauses on the win screen; NextLevelAction or ResetAction
						// resumes it later.
						if (MediaPlayer.State == MediaState.Playing) {
							MediaPlayer.Pause();
						}

						#region 判斷過關紀錄更新
						// The better of the saved and current coin count for this level is kept,
						// capped at 3: saved 2 with a run of 1 stores 2, and a run of 3 stores 3.
						if (GameData.LevelGetMoney[GameData.CurrentLevel - 1] > GameData.TempGetMoney[GameData.CurrentLevel - 1]) {
							GameData.TempGetMoney[GameData.CurrentLevel - 1] = GameData.LevelGetMoney[GameData.CurrentLevel - 1];
						}
						GameData.LevelGetMoney[GameData.CurrentLevel - 1] = GameData.TempGetMoney[GameData.CurrentLevel - 1];
						if (GameData.LevelGetMoney[GameData.CurrentLevel - 1] > 3) {
							GameData.LevelGetMoney[GameData.CurrentLevel - 1] = 3;
						}

						// The total is recomputed over every level from the saved per-level
						// counts, so replays never count twice.
						GameData.CurrentMoney = 0;
						for (int i = 0; i < GameData.LevelGetMoney.Length; i++) {
							GameData.CurrentMoney += GameData.LevelGetMoney[i];
						}

						// Level n is stored at index n − 1, so index CurrentLevel belongs to the
						// following level; level 50 has none.
						if (GameData.CurrentLevel < 50) {
							GameData.IsLevelLock[GameData.CurrentLevel] = true;
						}

						// Each stage flag needs both its coin threshold (20, 50, 80, 110) and the
						// flag of the next stage's first level (indexes 10, 20, 30, 40).
						if (GameData.CurrentMoney >= 20 && GameData.IsLevelLock[10]) {
							GameData.IsStageLock[0] = true;
						}

						if (GameData.CurrentMoney >= 50 && GameData.IsLevelLock[20]) {
							GameData.IsStageLock[1] = true;
						}

						if (GameData.CurrentMoney >= 80 && GameData.IsLevelLock[30]) {
							GameData.IsStageLock[2] = true;
						}

						if (GameData.CurrentMoney >= 110 && GameData.IsLevelLock[40]) {
							GameData.IsStageLock[3] = true;
						}

						// The records are saved once per win, after all flags have been updated.
						GameData.SaveData();
						#endregion
					}
					break;
				#endregion
				#region 失敗動作
				case GameState.Lose:
					//泡泡更新
					foreach (Bubble bubble in LevelData.Bubbles) {
						bubble.Update(gameTime);
					}
					
					//泡泡結束動畫計時
					winTime += gameTime.ElapsedGameTime.Milliseconds;
					// Lose waits 1500 ms for its bubbles, then takes the same replay path through
					// the fade as ResetAction.
					if (winTime > 1500) {
						winTime = 0;
						SceneManager.FadeEffectAndSwitchScene(false);
						isReplay = true;
					}
					break;
				#endregion
			}
		}
		
		/// <summary>
		/// 教學處理。
		/// </summary>
		private void HelpHandle()
		{
			#region 啟始教學模式
			// Tutorial steps live in the static helpMode array; step 0, the intro cartoon, starts
			// only on level 1 and only if it has never run.
			if (GameData.CurrentLevel == 1 && helpMode[0] == HelpMode.None) {
				helpMode[0] = HelpMode.Start;
				IsHelpping = true;
			}
			#endregion

			#region if統一寫把共用的區塊寫在這裡教學過度
			if (helpMode[0] == HelpMode.Start || helpMode[0] == HelpMode.Click) {
				// The cartoon scrolls up 8 scaled pixels per frame until its offset passes −2222
				// scaled pixels.
				if (cartoonPosY >= -2222 * GameSettings.SCREEN_SCALE_Y) {
					cartoonPosY -= (int)(8 * GameSettings.SCREEN_SCALE_Y);
				}
			}

			// Click is tested before Start, so a single tap cannot move Start to Click and then to
			// End within one frame.
			if (helpMode[0] == HelpMode.Click && TouchManager.TouchCollection.Count > 0) {
				if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed) {
					helpMode[0] = HelpMode.End;
					// Ending the intro starts the level-title fade in HandleGameState.
					LevelData.FadeState = TransformEffect.TransformState.FadeIn;
					if (!GameData.IsUseHelpMode) {
						IsHelpping = false;
					}
				}
			}

			if (helpMode[0] == HelpMode.Start && TouchManager.TouchCollection.Count > 0) {
				if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed) {
					helpMode[0] = HelpMode.Click;
				}
			}

			// The later steps run only when IsUseHelpMode is set.
			if (GameData.IsUseHelpMode) {
				if (TouchManager.TouchCollection.Count > 0) {
					if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed) {
						// Any tap ends every active step from 1 upward; step 0 is left to the code
						// above.
						for (int i = 0; i < helpMode.Length - 1; i ++) {
							if (helpMode[i + 1] == HelpMode.Start) {
								helpMode[i + 1] = HelpMode.End;
							}
						}
					}
				}
				#endregion

				// Steps 1 to 3 chain: each opens when the one before it has ended.
				if (helpMode[0] == HelpMode.End && helpMode[1] == HelpMode.None) {
					helpMode[1] = HelpMode.Start;
				}

				if (helpMode[1] == HelpMode.End && helpMode[2] == HelpMode.None) {
					helpMode[2] = HelpMode.Start;
				}

				if (helpMode[2] == HelpMode.End && helpMode[3] == HelpMode.None) {
					helpMode[3] = HelpMode.Start;
				}

				// After step 3, help stays active only during a collision, and the first collision
				// opens step 4.
				if (helpMode[3] == HelpMode.End) {
					if (LevelData.Player.StateAnimation != StateAnimation.Collide) {
						IsHelpping = false;
					}
					if (helpMode[4] == HelpMode.None && LevelData.Player.StateAnimation == StateAnimation.Collide) {
						helpMode[4] = HelpMode.Start;
						IsHelpping = true;
					}
				}

				if (helpMode[4] == HelpMode.End && helpMode[5] == HelpMode.None) {
					helpMode[5] = HelpMode.Start;
				}

				// After step 5, walking clears help, and the first Angry state opens step 6.
				if (helpMode[5] == HelpMode.End) {
					if (LevelData.Player.StateAnimation == StateAnimation.Walk) {
						IsHelpping = false;
					}
					if (LevelData.Player.StateAnimation == StateAnimation.Angry && helpMode[6] == HelpMode.None) {
						IsHelpping = true;
						helpMode[6] = HelpMode.Start;
					}
				}

				if (helpMode[6] == HelpMode.End) {
					IsHelpping = false;
				}

				// Step 7 opens on level 11.
				if (GameData.CurrentLevel == 11 && helpMode[7] == HelpMode.None) {
					helpMode[7] = HelpMode.Start;
				}
			}

			#region 天線超時
			// Being stuck for more than 3200 ms fails the level: the phase becomes Lose, with the
			// Angry animation and the bubble sound; this runs on every Start frame, whatever the
			// tutorial state.
			if (LevelData.Player.StuckTime > 3200) {
				LevelData.Player.StuckTime = 0;
				GameState = GameState.Lose;
				LevelData.seBubble.Play(GameSettings.SoundVolume, 0f, 0f); //泡泡音效
				LevelData.Player.AnimationNumber = 0;
				LevelData.Player.StateAnimation = StateAnimation.Angry;
			}
			#endregion
		}
		
		/// <summary>
		/// 更新介面邏輯。
		/// </summary>
		private void UpdateUI()
		{
			// Only the buttons of the current phase take input; in Start the HUD buttons ignore it
			// while a tutorial step is showing.
			switch (GameState) {
				case GameState.Pause:
					btnGoback.Update();
					btnRestart.Update();
					btnResume.Update();
					break;
				case GameState.Start: //更新啟始
					if (!IsHelpping) {
						btnReset.Update();
						btnPause.Update();
					}
					break;
				case GameState.Pass: //更新玩家過關
					btnReplay.Update();
					btnNextLevel.Update();
					btnWinGoback.Update();
					break;
				case GameState.Over: //更新玩家失敗
					break;
			}
		}

		public override void Draw(GameTime gameTime)
		{
			#region 限制繪圖範圍
			if (SceneManager.CurrentScene != SceneManager.GameScene.GamePlay) {
				return;
			}
			#endregion

			// All drawing happens in DrawGameObject before the base class draws.
			DrawGameObject(gameTime);
			base.Draw(gameTime);
		}

		/// <summary>
		/// 繪製遊戲物件。
		/// </summary>
		private void DrawGameObject(GameTime gameTime)
		{
			// Everything goes into one batch and later draws land on top, so the layers run level
			// manager, HUD, win panel, level objects, tutorial masks, pause panel and then
			// letterbox bars.
			spriteBatch.Begin();

			#region 畫燈泡盒與燈泡 啟動光圈和數字
			lm.Draw(gameTime);
			#endregion

			#region 畫左上(暫停、繼續、砂金數量)
			spriteBatch.Draw(t2dMenu, new Vector2(0, GameMain.tempRange), null, Color.White, 0f, Vector2.Zero,
			                 new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f); 
			btnPause.Draw(spriteBatch);
			btnReset.Draw(spriteBatch);

			// One small coin is drawn per coin eaten, 100 design units apart starting at x 50.
			for (int i = 0; i < LevelData.EatNumber; i++) {
				spriteBatch.Draw(t2dSmallMoney, new Vector2((50 + i * 100) * GameSettings.SCREEN_SCALE_X,
						39 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), null, Color.White, 0f, Vector2.Zero,
				                 new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1f);
			}
			#endregion

			#region 畫過關畫面
			if (GameState == GameState.Pass) {
				GameSettings.Draw(spriteBatch, t2dWin, new Vector2(0, GameMain.tempRange), 2);
				// getMoney has three entries, so tempMoney must not exceed 3 here.
				for (int i = 0; i < tempMoney; i++) {
					GameSettings.Draw(spriteBatch, t2dGetMoney, getMoney[i], 2);
				}
				btnWinGoback.Draw(spriteBatch);
				btnReplay.Draw(spriteBatch);
				btnNextLevel.Draw(spriteBatch);
			}
			#endregion

			#region 關卡圖形(細節)
			// Level objects are drawn in every phase except Init and Pass, so the win panel
			// replaces the level view.
			if (GameState == GameState.Start ||
				GameState == GameState.Win || GameState == GameState.Pause ||
				GameState == GameState.Lose) {

				#region 畫傳送點
				foreach (Teleport teleport in LevelData.Teleport) {
					// All teleports show the same current frame out of the eight columns.
					GameSettings.Draw(spriteBatch, LevelData.T2dTeleportStart[0], teleport.Position, teleportSource[teleportNumber], 2f);
				}
				foreach (Teleport teleport in LevelData.TeleportBlue) {
					GameSettings.Draw(spriteBatch, LevelData.T2dTeleportStart[1], teleport.Position, teleportSource[teleportNumber], 2f);
				}
				foreach (End end in LevelData.End) {
					GameSettings.Draw(spriteBatch, LevelData.T2dTeleportEnd, end.Position, 2f);
				}
				foreach (Buttow buttow in LevelData.Buttow) {
					GameSettings.Draw(spriteBatch, LevelData.T2dButtow, buttow.Position, 2f);
				}
				#endregion
				
				#region 畫水
				foreach (Water water in LevelData.Water) {
					// The water texture, and below it the coin and anchor frame rows, are chosen
					// by the integer value of the light box state.
					GameSettings.Draw(spriteBatch, LevelData.T2dWater[(int)LevelManager.boxLight.CurrentState], water.Position, waterSource[waterNumber], 2f);
				}
				#endregion

				#region 畫陷阱
				// The source rectangles slide with MoveValue, one per trap direction: at 100
				// trapSR[0] is (0, 0, 100, 100) and at 0 it starts 100 pixels higher, while
				// trapSR[2] has a height of MoveValue and is empty at 0.
				if (LevelData.Trap.Count > 0) {
					trapSR[0] = new Rectangle(0, MoveValue - 100, 100, 100);
					trapSR[1] = new Rectangle(100 - MoveValue, 0, 100, 100);
					trapSR[2] = new Rectangle(0, 100 - MoveValue, 100, MoveValue);
					trapSR[3] = new Rectangle(MoveValue - 100, 0, 100, 100);
				}
				// (int)trap.Direction indexes both T2dTrap and the four trapSR entries, so it must
				// fall within 0–3; only Up-facing traps also get the circle beneath.
				foreach (Trap trap in LevelData.Trap) {
					if (trap.Direction == Direction.Up) {
						GameSettings.Draw(spriteBatch, LevelData.T2dCircle, trap.Position, 2f);
					}
					GameSettings.Draw(spriteBatch, LevelData.T2dTrap[(int)trap.Direction], trap.Position, trapSR[(int)trap.Direction], 2f);
				}
				#endregion

				#region 畫金幣
				for (int i = 0; i < LevelData.Money.Length; i++) {
					if (LevelData.Money[i].Visible) {
						//畫陰影
						if (LevelManager.boxLight.CurrentState == XUICheckBox.State.Enabled) {
							GameSettings.Draw(spriteBatch, t2dShadow, LevelData.MoneyShadowPos[i], 0.8f * LevelData.ShadowScale * 2);
						}
						// Row 1 of moneySR has a single static frame. This only works because
						// UpdateItemEffect forces moneyNumber to 0 whenever the light box is not
						// Enabled. The same holds for anchorSR and anchorNumber.
						GameSettings.Draw(spriteBatch, LevelData.T2dMoney, LevelData.Money[i].Position, moneySR[(int)LevelManager.boxLight.CurrentState][moneyNumber], 2f);
					}
				}
				#endregion

				#region 畫固定點
				if (LevelData.Anchor.Visible) {
					//畫陰影
					if (LevelManager.boxLight.CurrentState == XUICheckBox.State.Enabled) {
						GameSettings.Draw(spriteBatch, t2dShadow, LevelData.AnchorShadowPos, LevelData.ShadowScale * 2);
					}
					GameSettings.Draw(spriteBatch, LevelData.T2dAnchor, LevelData.Anchor.Position, anchorSR[(int)LevelManager.boxLight.CurrentState][anchorNumber], 2f);
				}
				#endregion

				#region 繪製玩家
				LevelData.Player.Draw(spriteBatch);
				#endregion

				#region 畫開關電力顯示器
				// There are seven gauge frames, so SwitchNumber must stay below 21; for example 7
				// / 3 selects frame 2.
				GameSettings.Draw(spriteBatch, t2dButtery[LevelData.SwitchNumber / 3], new Vector2(120 * GameSettings.SCREEN_SCALE_X,
								1800 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
				#endregion

				#region 繪製泡泡動畫
				if (GameState == GameState.Win || GameState == GameState.Lose) {
					foreach (Bubble bubble in LevelData.Bubbles) {
						// Bubbles that have drifted below the screen bottom are skipped.
						if (bubble.Position.Y < GameSettings.ScreenHeight * GameSettings.SCREEN_SCALE_Y) {
							GameSettings.Draw(spriteBatch, t2dBubble, bubble.Position, 2f);
						}
					}
				}
				#endregion

				#region 切換場景特效繪製
				if (LevelData.FadeState != TransformEffect.TransformState.Complete) { //在關卡1時，進入場景時會繪製。
					spriteBatch.Draw(t2dBlank, new Rectangle(0, (int)(974 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(100 * GameSettings.SCREEN_SCALE_Y)),
					                 new Color(LevelData.FadeAlpha, LevelData.FadeAlpha, LevelData.FadeAlpha, LevelData.FadeAlpha));
					// Level n reads as stage (n − 1) / 10 + 1 and position (n − 1) % 10 + 1, so
					// level 23 shows "Lv 3-3" and level 10 shows "Lv 1-10"; the text is centred on
					// x 768 design units and fades with the band.
					float textWidth = GameSettings.BasicFont.MeasureString("Lv " + ((GameData.CurrentLevel - 1) / 10 + 1).ToString() + "-" + ((GameData.CurrentLevel - 1) % 10 + 1).ToString()).X;
					spriteBatch.DrawString(GameSettings.BasicFont, "Lv " + ((GameData.CurrentLevel - 1) / 10 + 1).ToString() + "-" + ((GameData.CurrentLevel - 1) % 10 + 1).ToString(),
					                       new Vector2((768 - textWidth / 2) * GameSettings.SCREEN_SCALE_X, 986 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange),
					                       new Color(LevelData.FadeAlpha, LevelData.FadeAlpha, LevelData.FadeAlpha, LevelData.FadeAlpha),
					                       0f, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X, GameSettings.SCREEN_SCALE_Y), SpriteEffects.None, 1f);
				}
				#endregion
			}
			#endregion

			#region 繪製教學模式
			// Tutorial masks go over the level objects but under the pause panel and the letterbox
			// bars.
			DrawHelpMode();
			#endregion

			#region 畫暫停畫面
			if (GameState == GameState.Pause) {
				// The pause background is drawn at scale 4, with its buttons on top.
				GameSettings.Draw(spriteBatch, t2dPause, new Vector2(0, GameMain.tempRange), 4f);
				btnGoback.Draw(spriteBatch);
				btnRestart.Draw(spriteBatch);
				btnResume.Draw(spriteBatch);
			}
			#endregion

			#region 寬頻手機適應
			// When the screen ratio is above 1.5, black bars of height tempRange cover the space
			// above and below the design area, which every Y above was shifted down by.
			if (GameMain.ScreenRatio > 1.5f) {
				spriteBatch.Draw(t2dBlack, new Rectangle(0, 0,
				                                         (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), GameMain.tempRange), Color.Black);
				spriteBatch.Draw(t2dBlack, new Rectangle(0, (int)(GameSettings.ScreenHeight * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange),
				                                         (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), GameMain.tempRange), Color.Black);
			}
			#endregion
			
			spriteBatch.End();
		}
		
		/// <summary>
		/// 繪製教學模式。
		/// </summary>
		private void DrawHelpMode()
		{
			// Steps 0 to 3 are drawn only on level 1. Each highlight step draws a circle and
			// covers the rest of the screen with t2dBlank rectangles, leaving an open window
			// around the highlighted spot.
			if (GameData.CurrentLevel == 1) {
				if (helpMode[0] == HelpMode.Start || helpMode[0] == HelpMode.Click) {
					spriteBatch.Draw(t2dCartoon, new Rectangle(0, cartoonPosY + GameMain.tempRange, (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(4270 * GameSettings.SCREEN_SCALE_Y)), null, Color.White, 0f, Vector2.Zero, SpriteEffects.None, 1f);
				}

				if (helpMode[0] == HelpMode.Click) {
					GameSettings.Draw(spriteBatch, t2dClick, new Vector2(0, 974 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
				}

				// Step 1 window: x 654–902 and y 334–586 design units, with the text above it.
				if (helpMode[1] == HelpMode.Start) {
					GameSettings.Draw(spriteBatch, t2dCircle, new Vector2((int)(654 * GameSettings.SCREEN_SCALE_X), (int)(338 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)), 2);
					spriteBatch.Draw(t2dBlank, new Rectangle(0, GameMain.tempRange, (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(334 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					spriteBatch.Draw(t2dBlank, new Rectangle(0, (int)(334 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), (int)(654 * GameSettings.SCREEN_SCALE_X), (int)(254 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					spriteBatch.Draw(t2dBlank, new Rectangle((int)(902 * GameSettings.SCREEN_SCALE_X), (int)(334 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), (int)(654 * GameSettings.SCREEN_SCALE_X), (int)(254 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					spriteBatch.Draw(t2dBlank, new Rectangle(0, (int)(586 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(1470 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					GameSettings.Draw(spriteBatch, t2dHelp[0], new Vector2((int)(450 * GameSettings.SCREEN_SCALE_X), (int)(220 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)), 2);
				}

				// Step 2 window: x 1200–1527 and y 1715–2038 design units; the help text follows
				// the light box's current Y.
				if (helpMode[2] == HelpMode.Start) {
					GameSettings.Draw(spriteBatch, t2dCircle, new Vector2((int)(1200 * GameSettings.SCREEN_SCALE_X), (int)(1715 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)), 2.6f);
					spriteBatch.Draw(t2dBlank, new Rectangle(0, GameMain.tempRange, (int)(1527 * GameSettings.SCREEN_SCALE_X), (int)(1715 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					spriteBatch.Draw(t2dBlank, new Rectangle(0, (int)(1715 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), (int)(1200 * GameSettings.SCREEN_SCALE_X), (int)(325 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					spriteBatch.Draw(t2dBlank, new Rectangle((int)(1527 * GameSettings.SCREEN_SCALE_X), GameMain.tempRange, (int)(11 * GameSettings.SCREEN_SCALE_X), (int)(GameSettings.ScreenHeight * GameSettings.SCREEN_SCALE_Y)), Color.White);
					spriteBatch.Draw(t2dBlank, new Rectangle(0, (int)(2038 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), (int)(1527 * GameSettings.SCREEN_SCALE_X), (int)(20 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					GameSettings.Draw(spriteBatch, t2dHelp[1], new Vector2((int)(900 * GameSettings.SCREEN_SCALE_X), (int)(LevelManager.boxLight.Position.Y - 148 * GameSettings.SCREEN_SCALE_Y)), 2);
				}

				// Step 3 window: x 48–298 and y 1782–2030 design units.
				if (helpMode[3] == HelpMode.Start) {
					GameSettings.Draw(spriteBatch, t2dCircle, new Vector2(48 * GameSettings.SCREEN_SCALE_X, 1780 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2f);
					spriteBatch.Draw(t2dBlank, new Rectangle(0, GameMain.tempRange, (int)(48 * GameSettings.SCREEN_SCALE_X), (int)(GameSettings.ScreenHeight * GameSettings.SCREEN_SCALE_Y)), Color.White);
					spriteBatch.Draw(t2dBlank, new Rectangle((int)(48 * GameSettings.SCREEN_SCALE_X), (int)(2030 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(20 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					spriteBatch.Draw(t2dBlank, new Rectangle((int)(48 * GameSettings.SCREEN_SCALE_X), GameMain.tempRange, (int)(250 * GameSettings.SCREEN_SCALE_X), (int)(1782 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					spriteBatch.Draw(t2dBlank, new Rectangle((int)(298 * GameSettings.SCREEN_SCALE_X), GameMain.tempRange, (int)(1238 * GameSettings.SCREEN_SCALE_X), (int)(2030 * GameSettings.SCREEN_SCALE_Y)), Color.White);
					GameSettings.Draw(spriteBatch, t2dHelp[2], new Vector2((int)(48 * GameSettings.SCREEN_SCALE_X), (int)(1680 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)), 2);
				}
			}

			// Steps 4 to 6 follow the player: the window runs from 52 scaled pixels left of it to
			// 198 right, and from 10 above to 238 below.
			if (helpMode[4] == HelpMode.Start) {
				GameSettings.Draw(spriteBatch, t2dCircle, new Vector2((int)(LevelData.Player.Position.X - 50 * GameSettings.SCREEN_SCALE_X), 
				                                                      (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y)), 2f);
				spriteBatch.Draw(t2dBlank, new Rectangle(0, GameMain.tempRange, (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y - GameMain.tempRange)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle((int)(-2000 * GameSettings.SCREEN_SCALE_X + LevelData.Player.Position.X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y), 
				                                         (int)(1948 * GameSettings.SCREEN_SCALE_X), (int)(250 * GameSettings.SCREEN_SCALE_Y)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle((int)(LevelData.Player.Position.X + 198 * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y), 
				                                         (int)(1700 * GameSettings.SCREEN_SCALE_X), (int)(250 * GameSettings.SCREEN_SCALE_Y)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle(0, (int)(LevelData.Player.Position.Y + 238 * GameSettings.SCREEN_SCALE_Y), 
				                                         (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(2000 * GameSettings.SCREEN_SCALE_Y)), Color.White);

				// Text placement: near the left edge (x below 100 scaled) it starts at the player,
				// beyond x 800 it sits to the left by its width plus 200, and otherwise it is
				// centred on the player.
				if (LevelData.Player.Position.X < 100 * GameSettings.SCREEN_SCALE_X) {
					GameSettings.Draw(spriteBatch, t2dHelp[3], new Vector2((int)LevelData.Player.Position.X, (int)(LevelData.Player.Position.Y - 100 * GameSettings.SCREEN_SCALE_Y)), 2);
				} else if (LevelData.Player.Position.X > 800 * GameSettings.SCREEN_SCALE_X) {
					GameSettings.Draw(spriteBatch, t2dHelp[3], new Vector2((int)(LevelData.Player.Position.X - (t2dHelp[3].Width + 200) * GameSettings.SCREEN_SCALE_X),
						(int)(LevelData.Player.Position.Y - 100 * GameSettings.SCREEN_SCALE_Y)), 2);
				} else {
					GameSettings.Draw(spriteBatch, t2dHelp[3], new Vector2((int)(LevelData.Player.Position.X - t2dHelp[3].Width / 2 * GameSettings.SCREEN_SCALE_X),
					                                                       (int)(LevelData.Player.Position.Y - 100 * GameSettings.SCREEN_SCALE_Y)), 2);
				}
			}

			// Same window and text placement as step 4, showing t2dHelp[4].
			if (helpMode[5] == HelpMode.Start) {
				GameSettings.Draw(spriteBatch, t2dCircle, new Vector2((int)(LevelData.Player.Position.X - 50 * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 10* GameSettings.SCREEN_SCALE_Y)), 2f);
				spriteBatch.Draw(t2dBlank, new Rectangle(0, GameMain.tempRange, (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y - GameMain.tempRange)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle((int)(-2000 * GameSettings.SCREEN_SCALE_X + LevelData.Player.Position.X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y), (int)(1948 * GameSettings.SCREEN_SCALE_X), (int)(250 * GameSettings.SCREEN_SCALE_Y)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle((int)(LevelData.Player.Position.X + 198 * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y), (int)(1700 * GameSettings.SCREEN_SCALE_X), (int)(250 * GameSettings.SCREEN_SCALE_Y)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle(0, (int)(LevelData.Player.Position.Y + 238 * GameSettings.SCREEN_SCALE_Y), (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(2000 * GameSettings.SCREEN_SCALE_Y)), Color.White);

				if (LevelData.Player.Position.X < 100 * GameSettings.SCREEN_SCALE_X) {
					GameSettings.Draw(spriteBatch, t2dHelp[4], new Vector2((int)LevelData.Player.Position.X, (int)(LevelData.Player.Position.Y - 100 * GameSettings.SCREEN_SCALE_Y)), 2);
				} else if (LevelData.Player.Position.X > 800 * GameSettings.SCREEN_SCALE_X) {
					GameSettings.Draw(spriteBatch, t2dHelp[4], new Vector2((int)(LevelData.Player.Position.X - (t2dHelp[4].Width + 200) * GameSettings.SCREEN_SCALE_X), 
					                                                       (int)(LevelData.Player.Position.Y - 100 * GameSettings.SCREEN_SCALE_Y)), 2);
				} else {
					GameSettings.Draw(spriteBatch, t2dHelp[4], new Vector2((int)(LevelData.Player.Position.X - t2dHelp[4].Width / 2 * GameSettings.SCREEN_SCALE_X), 
					                                                       (int)(LevelData.Player.Position.Y - 100 * GameSettings.SCREEN_SCALE_Y)), 2);
				}
			}

			// Same window and placement again, showing t2dHelp[5] while the player is Angry.
			if (helpMode[6] == HelpMode.Start) {
				GameSettings.Draw(spriteBatch, t2dCircle, new Vector2((int)(LevelData.Player.Position.X - 50 * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y)), 2f);
				spriteBatch.Draw(t2dBlank, new Rectangle(0, GameMain.tempRange, (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y - GameMain.tempRange)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle((int)(-2000 * GameSettings.SCREEN_SCALE_X + LevelData.Player.Position.X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y), (int)(1948 * GameSettings.SCREEN_SCALE_X), (int)(250 * GameSettings.SCREEN_SCALE_Y)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle((int)(LevelData.Player.Position.X + 198 * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 10 * GameSettings.SCREEN_SCALE_Y), (int)(1700 * GameSettings.SCREEN_SCALE_X), (int)(250 * GameSettings.SCREEN_SCALE_Y)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle(0, (int)(LevelData.Player.Position.Y + 238 * GameSettings.SCREEN_SCALE_Y), (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(2000 * GameSettings.SCREEN_SCALE_Y)), Color.White);

				if (LevelData.Player.Position.X < 100 * GameSettings.SCREEN_SCALE_X) {
					GameSettings.Draw(spriteBatch, t2dHelp[5], new Vector2((int)LevelData.Player.Position.X, (int)(LevelData.Player.Position.Y - 100 * GameSettings.SCREEN_SCALE_Y)), 2);
				} else if (LevelData.Player.Position.X > 800 * GameSettings.SCREEN_SCALE_X) {
					GameSettings.Draw(spriteBatch, t2dHelp[5], new Vector2((int)(LevelData.Player.Position.X - (t2dHelp[5].Width + 200) * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 100 * GameSettings.SCREEN_SCALE_Y)), 2);
				} else {
					GameSettings.Draw(spriteBatch, t2dHelp[5], new Vector2((int)(LevelData.Player.Position.X - t2dHelp[5].Width / 2 * GameSettings.SCREEN_SCALE_X), (int)(LevelData.Player.Position.Y - 100 * GameSettings.SCREEN_SCALE_Y)), 2);
				}
			}

			// Step 7 window: x 426–677 and y 1600–1850 design units, with the teleport help text
			// above it.
			if (helpMode[7] == HelpMode.Start) {
				GameSettings.Draw(spriteBatch, t2dCircle, new Vector2(425 * GameSettings.SCREEN_SCALE_X, 1600 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2f);
				spriteBatch.Draw(t2dBlank, new Rectangle(0, GameMain.tempRange, (int)(426 * GameSettings.SCREEN_SCALE_X), (int)(GameSettings.ScreenHeight * GameSettings.SCREEN_SCALE_Y)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle((int)(426 * GameSettings.SCREEN_SCALE_X), GameMain.tempRange, (int)(252 * GameSettings.SCREEN_SCALE_X), (int)(1600 * GameSettings.SCREEN_SCALE_Y)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle((int)(426 * GameSettings.SCREEN_SCALE_X), (int)(1850 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), (int)(252 * GameSettings.SCREEN_SCALE_X), (int)(288 * GameSettings.SCREEN_SCALE_Y)), Color.White);
				spriteBatch.Draw(t2dBlank, new Rectangle((int)(677 * GameSettings.SCREEN_SCALE_X), GameMain.tempRange, (int)(860 * GameSettings.SCREEN_SCALE_X), (int)(GameSettings.ScreenHeight * GameSettings.SCREEN_SCALE_Y)), Color.White);
				GameSettings.Draw(spriteBatch, t2dHelp[6], new Vector2((int)(200 * GameSettings.SCREEN_SCALE_X), (int)(1500 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)), 2);
			}
		}
	}
}
