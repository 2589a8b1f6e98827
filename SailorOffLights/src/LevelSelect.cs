/*
 * Runs the level-select scene in two modes chosen by the static stageSelect: a horizontally
 * draggable row of five stage icons, and a grid of ten level icons for one stage. Button handlers
 * never switch scenes directly. Each one starts a fade and sets a flag (isChange, isGoStage or
 * isGoLevel), and Update acts on that flag once the fade effect reports FadeOut. Picking a level
 * maps its grid slot and the open stage to a level id from 1 to 50 for LevelData, then switches to
 * gameplay and asks ControlMusic to swap the track. Lock overlays, per-level coin counts and the
 * money counter are drawn from GameData every frame.
 */
using System;

using Microsoft.Xna.Framework; 
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using XUILibrary;

namespace SailorOffLights
{
	public class LevelSelect : SceneBase
	{
		Texture2D t2dBackground;
		XUIButton btnGoback;
		XUIButton[] stageIcon;
		Texture2D t2dLock;
		Texture2D[] t2dNumber;
		Texture2D t2dSlash;
		XUIButton[] levelIcon;
		Texture2D t2dLevelMoney;
		
		/// <summary>
		/// Set when leaving for the main menu; Update clears it after the fade reaches FadeOut.
		/// </summary>
		bool isChange = false;
		
		/// <summary>
		/// Touch region that can start a drag; it spans the whole scaled screen, shifted down by
		/// GameMain.tempRange like the other elements.
		/// </summary>
		Rectangle sliderArea;
		/// <summary>
		/// isPress, tempX and time track a swipe in HandleSliderEffect: tempX is the touch X at
		/// press and time the milliseconds gathered since then.
		/// </summary>
		bool isPress = false;
		int tempX;
		float tempMove;
		int time = 0;
		/// <summary>
		/// At most one of these is set during a snap animation, and while either is set a new press
		/// is not recorded.
		/// </summary>
		bool isRight = false;
		bool isLeft = false;
		/// <summary>
		/// 1-based slot of the stage row that SetIconPosition snaps to; HandleSliderEffect keeps it
		/// within 1 to 5.
		/// </summary>
		public static int selectNumber;
		/// <summary>
		/// Per-call pixel step of the snap animation; it grows by 2*SCREEN_SCALE_X each call, so
		/// the row accelerates.
		/// </summary>
		float moveSpeed;
		
		/// <summary>
		/// Main shows the stage row; any other value is cast to int and used as a 1-based stage
		/// number, so the stage members must have values 1 to 5.
		/// </summary>
		public static StageSelect stageSelect = StageSelect.Main;
		bool isGoStage = false;
		bool isGoLevel = false;
		/// <summary>
		/// 1-based stage that the level handlers add their offset to; the GoStage handlers set it
		/// and HandleLevelSelect sets it again every frame.
		/// </summary>
		int selectStageNumber;
		
		bool isDragging = false;
		/// <summary>
		/// Offset from the touch X to each stage icon's X at press time, so a drag moves the whole
		/// row as one piece.
		/// </summary>
		float[] dragX;

		public LevelSelect(Game game) : base(game)
		{
		}
		
		public override void Initialize()
		{
			t2dBackground = XUIHelper.LoadTexture("Texture/LevelSelect/background");
			btnGoback = new XUIButton(XUIHelper.LoadTexture("Texture/Menu/btnGoback"), new Vector2(50 * GameSettings.SCREEN_SCALE_X, 50 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), GobackAction) { ScaleX = GameSettings.SCREEN_SCALE_X * 2, ScaleY = GameSettings.SCREEN_SCALE_Y * 2 };
			
			t2dLock = XUIHelper.LoadTexture("Texture/LevelSelect/lock");
			
			// Stage icon i starts at X = (ScreenWidth/2 - its texture width) * (i+1), scaled;
			// Slider and SetIconPosition later overwrite X.
			stageIcon = new XUIButton[5];
			for (int i = 0; i < stageIcon.Length; i++)
				stageIcon[i] = new XUIButton(XUIHelper.LoadTexture("Texture/LevelSelect/lv" + (i + 1).ToString()), new Vector2((GameSettings.ScreenWidth / 2 - XUIHelper.LoadTexture("Texture/LevelSelect/lv" + (i + 1)).Width) * (1 + i) * GameSettings.SCREEN_SCALE_X, (GameSettings.ScreenHeight / 2 - 300) * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)){ ScaleX = GameSettings.SCREEN_SCALE_X * 2, ScaleY = GameSettings.SCREEN_SCALE_Y * 2 };
			stageIcon[0].OnClick += GoStage1;
			stageIcon[1].OnClick += GoStage2;
			stageIcon[2].OnClick += GoStage3;
			stageIcon[3].OnClick += GoStage4;
			stageIcon[4].OnClick += GoStage5;
			
			// Two rows of five: levelIcon[0..4] at Y 800 and levelIcon[5..9] at Y 1150, with
			// columns 268 apart from X 120, so slot k holds level k+1 of whichever stage is open.
			levelIcon = new XUIButton[10];
			for (int i = 0; i < 5; i++)
			{
				levelIcon[i] = new XUIButton(XUIHelper.LoadTexture("Texture/LevelSelect/icon" + (i + 1).ToString()), new Vector2((120 + i * 268) * GameSettings.SCREEN_SCALE_X, 800 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)) { ScaleX = GameSettings.SCREEN_SCALE_X * 2, ScaleY = GameSettings.SCREEN_SCALE_Y * 2 };
				levelIcon[i + 5] = new XUIButton(XUIHelper.LoadTexture("Texture/LevelSelect/icon" + (i + 6).ToString()), new Vector2((120 + i * 268) * GameSettings.SCREEN_SCALE_X, 1150 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange)) { ScaleX = GameSettings.SCREEN_SCALE_X * 2, ScaleY = GameSettings.SCREEN_SCALE_Y * 2 };
			}
			levelIcon[0].OnClick += GoLevel1;
			levelIcon[1].OnClick += GoLevel2;
			levelIcon[2].OnClick += GoLevel3;
			levelIcon[3].OnClick += GoLevel4;
			levelIcon[4].OnClick += GoLevel5;
			levelIcon[5].OnClick += GoLevel6;
			levelIcon[6].OnClick += GoLevel7;
			levelIcon[7].OnClick += GoLevel8;
			levelIcon[8].OnClick += GoLevel9;
			levelIcon[9].OnClick += GoLevel10;
			
			// Indexed by digit, so t2dNumber[d] draws digit d in the money counter.
			t2dNumber = new Texture2D[10];
			for (int i = 0; i < t2dNumber.Length; i++)
				t2dNumber[i] = XUIHelper.LoadTexture("Texture/LevelSelect/" + i.ToString());
			
			t2dSlash = XUIHelper.LoadTexture("Texture/LevelSelect/slash");
			
			sliderArea = new Rectangle(0, GameMain.tempRange, (int)(GameSettings.ScreenWidth * GameSettings.SCREEN_SCALE_X), (int)(GameSettings.ScreenHeight * GameSettings.SCREEN_SCALE_Y));
			// Starting at 1 makes SetIconPosition put the first stage icon at 518*scale, the same
			// X that the right drag limit in Slider snaps back to.
			selectNumber = 1;
			
			stageSelect = StageSelect.Main;
			dragX = new float[5];
			
			t2dLevelMoney = XUIHelper.LoadTexture("Texture/LevelSelect/money");
			
			base.Initialize();
		}
		
		/// <summary>
		/// Each GoStage handler only starts the fade and records the stage; Update switches
		/// stageSelect after FadeOut.
		/// </summary>
		private void GoStage1(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoStage = true;
			selectStageNumber = 1;
		}
		private void GoStage2(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoStage = true;
			selectStageNumber = 2;
		}
		private void GoStage3(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoStage = true;
			selectStageNumber = 3;
		}
		private void GoStage4(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoStage = true;
			selectStageNumber = 4;
		}
		private void GoStage5(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoStage = true;
			selectStageNumber = 5;
		}
		/// <summary>
		/// The level handlers compute the id as slot + (stage - 1) * 10, so slot 1 of stage 3 gives
		/// 21. If selectStageNumber is outside 1 to 5, LevelData.SetLevelData is not called.
		/// </summary>
		private void GoLevel1(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(1);
					break;
				case 2:
					LevelData.SetLevelData(11);
					break;
				case 3:
					LevelData.SetLevelData(21);
					break;
				case 4:
					LevelData.SetLevelData(31);
					break;
				case 5:
					LevelData.SetLevelData(41);
					break;
			}
		}
		
		private void GoLevel2(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(2);
					break;
				case 2:
					LevelData.SetLevelData(12);
					break;
				case 3:
					LevelData.SetLevelData(22);
					break;
				case 4:
					LevelData.SetLevelData(32);
					break;
				case 5:
					LevelData.SetLevelData(42);
					break;
			}
		}
		
		private void GoLevel3(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(3);
					break;
				case 2:
					LevelData.SetLevelData(13);
					break;
				case 3:
					LevelData.SetLevelData(23);
					break;
				case 4:
					LevelData.SetLevelData(33);
					break;
				case 5:
					LevelData.SetLevelData(43);
					break;
			}
		}
		
		private void GoLevel4(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(4);
					break;
				case 2:
					LevelData.SetLevelData(14);
					break;
				case 3:
					LevelData.SetLevelData(24);
					break;
				case 4:
					LevelData.SetLevelData(34);
					break;
				case 5:
					LevelData.SetLevelData(44);
					break;
			}
		}
		
		private void GoLevel5(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(5);
					break;
				case 2:
					LevelData.SetLevelData(15);
					break;
				case 3:
					LevelData.SetLevelData(25);
					break;
				case 4:
					LevelData.SetLevelData(35);
					break;
				case 5:
					LevelData.SetLevelData(45);
					break;
			}
		}
		
		private void GoLevel6(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(6);
					break;
				case 2:
					LevelData.SetLevelData(16);
					break;
				case 3:
					LevelData.SetLevelData(26);
					break;
				case 4:
					LevelData.SetLevelData(36);
					break;
				case 5:
					LevelData.SetLevelData(46);
					break;
			}
		}
		
		private void GoLevel7(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(7);
					break;
				case 2:
					LevelData.SetLevelData(17);
					break;
				case 3:
					LevelData.SetLevelData(27);
					break;
				case 4:
					LevelData.SetLevelData(37);
					break;
				case 5:
					LevelData.SetLevelData(47);
					break;
			}
		}
		
		private void GoLevel8(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(8);
					break;
				case 2:
					LevelData.SetLevelData(18);
					break;
				case 3:
					LevelData.SetLevelData(28);
					break;
				case 4:
					LevelData.SetLevelData(38);
					break;
				case 5:
					LevelData.SetLevelData(48);
					break;
			}
		}
		
		private void GoLevel9(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(9);
					break;
				case 2:
					LevelData.SetLevelData(19);
					break;
				case 3:
					LevelData.SetLevelData(29);
					break;
				case 4:
					LevelData.SetLevelData(39);
					break;
				case 5:
					LevelData.SetLevelData(49);
					break;
			}
		}
		
		/// <summary>
		/// Slot 10 is the last level of each stage, so stage 5 ends at id 50.
		/// </summary>
		private void GoLevel10(object sender, EventArgs e)
		{
			SceneManager.FadeEffectAndSwitchScene(false);
			isGoLevel = true;
			switch (selectStageNumber)
			{
				case 1:
					LevelData.SetLevelData(10);
					break;
				case 2:
					LevelData.SetLevelData(20);
					break;
				case 3:
					LevelData.SetLevelData(30);
					break;
				case 4:
					LevelData.SetLevelData(40);
					break;
				case 5:
					LevelData.SetLevelData(50);
					break;
			}
		}
		
		/// <summary>
		/// Acts on the current mode: from the stage row it leads back to the main menu, and from a
		/// level grid it flips stageSelect back to Main after the fade.
		/// </summary>
		private void GobackAction(object sender, EventArgs e)
		{
			if (stageSelect == StageSelect.Main)
			{
				SceneManager.FadeEffectAndSwitchScene(false);
				isChange = true;
			}
			else
			{
				SceneManager.FadeEffectAndSwitchScene(false);
				isGoStage = true;
			}
		}

		public override void Update(GameTime gameTime)
		{
			// Update and Draw both return early while another scene is current, so this component
			// does nothing off-screen.
			if (SceneManager.CurrentScene != SceneManager.GameScene.LevelSelect)
				return;
			
			// The hardware Back button repeats GobackAction's logic, so both paths set the same
			// flags.
			if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
			{
				if (stageSelect == StageSelect.Main)
				{
					SceneManager.FadeEffectAndSwitchScene(false);
					isChange = true;
				}
				else
				{
					SceneManager.FadeEffectAndSwitchScene(false);
					isGoStage = true;
				}
			}
			btnGoback.Update();
			
			// Scene changes wait for the fade to reach FadeOut, so no switch happens on the click
			// frame itself.
			if (SceneManager.TransformEffect.CurrentState == TransformEffect.TransformState.FadeOut)
			{
				if (isChange)
				{
					SceneManager.SetScreen(SceneManager.GameScene.MainMenu);
					isChange = false;
				}
				if (isGoStage)
				{
					if (stageSelect == StageSelect.Main)
					{
						// The cast relies on StageSelect values 1 to 5 matching selectStageNumber.
						stageSelect = (StageSelect)selectStageNumber;
						isGoStage = false;
					}
					else
					{
						stageSelect = StageSelect.Main;
						isGoStage = false;
					}
				}
				if (isGoLevel)
				{
					SceneManager.SetScreen(SceneManager.GameScene.GamePlay);
					// Resets the TempGetMoney entry for the current level; it is indexed with
					// CurrentLevel - 1, so CurrentLevel is treated as 1-based.
					GameData.TempGetMoney[GameData.CurrentLevel - 1] = 0;
					ControlMusic(gameTime);
					isGoLevel = false;
				}
			}
			
			
			// Only one mode handles input each frame: the stage row when Main, otherwise the level
			// grid for stage (int)stageSelect.
			if (stageSelect == StageSelect.Main)
				Slider();
			else
				HandleLevelSelect((int)stageSelect - 1);
			
			base.Update(gameTime);
		}
		
		/// <summary>
		/// Global level ids run from 1 to 50, ten per stage. Level i+1 of stage j+1 is i+1+j*10,
		/// and it gets music track j+1. For example, level 3 of stage 4 is id 33 and uses bgm[4].
		/// </summary>
		public static void ControlMusic(GameTime gameTime)
		{
			for (int i = 0; i < 10; i++)
				for (int j = 0; j < 5; j++)
					LevelMusicControl(i + 1 + j * 10, j + 1);	
		}
		
		/// <summary>
		/// Swaps the track only when music is already playing; a stopped or paused player is left
		/// alone. ControlMusic calls this for all 50 ids, and only the one equal to CurrentLevel
		/// acts.
		/// </summary>
		public static void LevelMusicControl(int level, int music)
		{
			if (GameData.CurrentLevel == level)
			{
				if (MediaPlayer.State == MediaState.Playing)
				{
					MediaPlayer.Stop();
					MediaPlayer.Play(LevelData.bgm[music]);
				}
			}
		}
		
		private void Slider()
		{
			// Only the first touch drives the drag.
			if (TouchManager.TouchCollection.Count > 0)
			{
				if (TouchManager.TouchCollection[0].State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Released)
				{
					isDragging = false;
				}
				else if (TouchManager.TouchCollection[0].State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Pressed)
				{
					if(TouchManager.IsTouchOver(sliderArea))
					{
						isDragging = true;

						// Keeping a separate offset for each icon, rather than one shared delta,
						// holds the icon spacing fixed while the row moves.
						for (int i = 0; i < dragX.Length; i++)
							dragX[i] = TouchManager.TouchCollection[0].Position.X - stageIcon[i].Position.X;
					}
				}
				else if (TouchManager.TouchCollection[0].State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Moved)
				{
					if (isDragging == true)
					{
						for (int i = 0; i < dragX.Length; i++)
							stageIcon[i].Position = new Vector2(TouchManager.TouchCollection[0].Position.X - dragX[i], stageIcon[i].Position.Y);
					}
				}
			}

			// Right limit: if the first icon is dragged past 518*scale, SetIconPosition snaps the
			// row back.
			if (stageIcon[0].Position.X > 518 * GameSettings.SCREEN_SCALE_X)
				SetIconPosition();
			
			// Left limit: X_i = (129.5i - 388.5)*4*scale places icon 0 at -1554 and icon 4 at 518
			// (for i=4: 518 - 388.5 = 129.5, times 4), so the row is pinned with its last icon at
			// the right limit's X.
			if (stageIcon[0].Position.X < -1554 * GameSettings.SCREEN_SCALE_X)
				for (int i = 0; i < stageIcon.Length;i++)
					stageIcon[i].X = ((129.5f * i) - 388.5f) * GameSettings.SCREEN_SCALE_X * 4;
			
			// The first stage is always clickable; icon i+1 reacts only when IsStageLock[i] is
			// true, so a false entry leaves that icon inert.
			stageIcon[0].Update();
			for (int i = 0; i < GameData.IsStageLock.Length; i++)
				if (GameData.IsStageLock[i])
					stageIcon[i + 1].Update();
		}
		
		/// <summary>
		/// Swipe-and-snap movement. After a press in sliderArea and more than 100 ms gathered, a
		/// move of over 10 px to the right steps selectNumber down (not below 1) and a move to the
		/// left steps it up (not above 5). Each step starts the matching animation.
		/// </summary>
		private void HandleSliderEffect(GameTime gameTime)
		{
			if (TouchManager.IsTouchOver(sliderArea))
			{
				if (TouchManager.TouchCollection[0].State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Pressed && isRight == false && isLeft == false)
				{
					isPress = true;
					tempX = (int)TouchManager.TouchCollection[0].Position.X;
				}
				if (isPress == true)
				{
					time += gameTime.ElapsedGameTime.Milliseconds;
					if (time > 100)
					{
						if (TouchManager.TouchCollection[0].Position.X > tempX + 10)
						{
							if (selectNumber > 1)
							{
								isRight = true;
								selectNumber--;
							}
						}
						else if (TouchManager.TouchCollection[0].Position.X < tempX - 10)
						{
							if (selectNumber < 5)
							{
								isLeft = true;
								selectNumber++;
							}
						}
						
						time = 0;
						isPress = false;
					}
				}

			}
			// Speed grows by 2*scale per call and is summed into tempMove. At scale 1 the sums 2,
			// 6, 12 … n(n+1) first exceed 518 at n = 23, after which the row snaps to
			// SetIconPosition.
			if (isRight && isLeft == false)
			{
				moveSpeed += 2 * GameSettings.SCREEN_SCALE_X;
			
				foreach (XUIBase icon in stageIcon)
					icon.Position += new Vector2(moveSpeed, 0);
				
				tempMove += moveSpeed;
				
				if (tempMove > 518 * GameSettings.SCREEN_SCALE_X)
				{
					tempMove = 0;
					moveSpeed = 0;
					isRight = false;
					SetIconPosition();
				}
			}
			if (isLeft && isRight == false)
			{
				moveSpeed -= 2 * GameSettings.SCREEN_SCALE_X;
				
				foreach (XUIBase icon in stageIcon)
					icon.Position += new Vector2(moveSpeed, 0);
				
				tempMove += moveSpeed;
				
				if (tempMove < -518 * GameSettings.SCREEN_SCALE_X)
				{
					tempMove = 0;
					moveSpeed = 0;
					isLeft = false;
					SetIconPosition();
				}
			}
		}
		
		/// <summary>
		/// stage is 0-based. Slot 0 always reacts; slot k reacts only if IsLevelLock[k + 10*stage]
		/// is true, e.g. stage index 2, slot 4 checks entry 24.
		/// </summary>
		private void HandleLevelSelect(int stage)
		{
			selectStageNumber = stage + 1;
			levelIcon[0].Update();
			for (int i = 0; i < 9; i++)
				if (GameData.IsLevelLock[i + 1 + 10 * stage])
					levelIcon[i + 1].Update();
		}
		
		/// <summary>
		/// X_i = 518 * (i + 2 - selectNumber) * scale, so icons sit 518 apart and selectNumber
		/// shifts the row by whole steps; with selectNumber 3, icon 2 lands at 518*scale.
		/// </summary>
		private void SetIconPosition()
		{
			for (int i = 0; i < stageIcon.Length; i++)
				stageIcon[i].X = ((129.5f * i) + (129.5f * (2 - selectNumber))) * GameSettings.SCREEN_SCALE_X * 4;
		}

		public override void Draw(GameTime gameTime)
		{
			if (SceneManager.CurrentScene != SceneManager.GameScene.LevelSelect)
				return;
			
			spriteBatch.Begin();
			
			GameSettings.Draw(spriteBatch, t2dBackground, new Vector2(0, GameMain.tempRange), 4);
			
			btnGoback.Draw(spriteBatch);
			
			if (stageSelect == StageSelect.Main)
			{
				foreach (XUIButton icon in stageIcon)
					icon.Draw(spriteBatch);
				
				// A lock sprite goes over icon i+1 for each false IsStageLock entry, matching the
				// icons Slider does not update.
				for (int i = 0; i < GameData.IsStageLock.Length; i++)
					if (GameData.IsStageLock[i] == false)
						spriteBatch.Draw(t2dLock, stageIcon[i + 1].Position, null, new Color(210, 210, 210, 210), 0, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X * 2, GameSettings.SCREEN_SCALE_Y * 2), SpriteEffects.None, 1);
			}
			else
			{
				foreach (XUIButton icon in levelIcon)
					icon.Draw(spriteBatch);
				
				// Draws one coin sprite per unit in LevelGetMoney for each level of the open
				// stage, 55 px apart, starting at an offset of (30, 135) from the icon's position.
				for (int j = 0; j < 10; j++)
					for (int i = 0; i < GameData.LevelGetMoney[j + ((int)stageSelect - 1) * 10]; i++)
						GameSettings.Draw(spriteBatch, t2dLevelMoney, levelIcon[j].Position + new Vector2(30 + i * 55, 135) * new Vector2(GameSettings.SCREEN_SCALE_X, GameSettings.SCREEN_SCALE_Y), 2);
					
					
				// Pairs i+1 and i+5 cover slots 1 to 8 and the check after the loop covers slot 9,
				// so locks mark the same slots HandleLevelSelect skips; slot 0 never gets one.
				for (int i = 0; i < 4; i++)
				{
					if (GameData.IsLevelLock[i + 1 + ((int)stageSelect - 1) * 10] == false)
						spriteBatch.Draw(t2dLock, levelIcon[i + 1].Position - new Vector2(0, 36 * GameSettings.SCREEN_SCALE_Y), null, Color.White, 0, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X / 2.31f * 2, GameSettings.SCREEN_SCALE_Y / 2.31f * 2), SpriteEffects.None, 1);
					if (GameData.IsLevelLock[i + 5 + ((int)stageSelect - 1) * 10] == false)
						spriteBatch.Draw(t2dLock, levelIcon[i + 5].Position - new Vector2(0, 36 * GameSettings.SCREEN_SCALE_Y), null, Color.White, 0, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X / 2.31f * 2, GameSettings.SCREEN_SCALE_Y / 2.31f * 2), SpriteEffects.None, 1);
				}
				
				if (GameData.IsLevelLock[9 + ((int)stageSelect - 1) * 10] == false)
					spriteBatch.Draw(t2dLock, levelIcon[9].Position - new Vector2(0, 36 * GameSettings.SCREEN_SCALE_Y), null, Color.White, 0, Vector2.Zero, new Vector2(GameSettings.SCREEN_SCALE_X / 2.31f * 2, GameSettings.SCREEN_SCALE_Y / 2.31f * 2), SpriteEffects.None, 1);
			}
			
			// Digits are drawn right to left from X 940; for example, 47 draws 7 at 940 and 4 at
			// 860.
			if (GameData.CurrentMoney < 10)
			{
				GameSettings.Draw(spriteBatch, t2dNumber[GameData.CurrentMoney], new Vector2(940 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
			}
			else if (GameData.CurrentMoney < 100)
			{
				GameSettings.Draw(spriteBatch, t2dNumber[GameData.CurrentMoney % 10], new Vector2(940 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
				GameSettings.Draw(spriteBatch, t2dNumber[GameData.CurrentMoney / 10], new Vector2(860 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
			}
			else
			{
				GameSettings.Draw(spriteBatch, t2dNumber[GameData.CurrentMoney % 10], new Vector2(940 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
				GameSettings.Draw(spriteBatch, t2dNumber[GameData.CurrentMoney / 10 - 10], new Vector2(880 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
				GameSettings.Draw(spriteBatch, t2dNumber[GameData.CurrentMoney / 100], new Vector2(820 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
			}
			
			// After the slash come the fixed digit textures 1, 5 and 0, drawn 60 px apart.
			GameSettings.Draw(spriteBatch, t2dSlash, new Vector2(1000 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
			GameSettings.Draw(spriteBatch, t2dNumber[1], new Vector2(1060 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
			GameSettings.Draw(spriteBatch, t2dNumber[5], new Vector2(1120 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
			GameSettings.Draw(spriteBatch, t2dNumber[0], new Vector2(1180 * GameSettings.SCREEN_SCALE_X, 120 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange), 2);
			
			spriteBatch.End();

			base.Draw(gameTime);
		}
	}
}
