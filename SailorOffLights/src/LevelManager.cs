/*
 * Runs the play screen of a level around a single shared light checkbox. Each Update reads touches
 * on the checkbox, starts the player on the first press, counts later presses, and ends the level
 * as lost when the count reaches 18. Before the start it tracks idle time to put the player to
 * sleep. The checkbox state is passed to the player each frame and also chooses which level
 * background Draw shows.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

using XUILibrary;

namespace SailorOffLights
{
    public class LevelManager : SceneBase
    {
        #region Property
        /// <summary>
        /// Static, so each new LevelManager replaces the one instance other code reads.
        /// </summary>
        public static XUICheckBox boxLight;
        #endregion

        #region Constructor
        public LevelManager(Game game)
            : base(game)
        {
            // The position is in design units, scaled and offset the same way as GameObject
            // positions. The checkbox is drawn at 2.6 times the screen scale.
            boxLight = new XUICheckBox(
                XUIHelper.LoadTexture("Texture/GameObject/light1"),
                XUIHelper.LoadTexture("Texture/GameObject/light0"),
                new Vector2(1252 * GameSettings.SCREEN_SCALE_X, 1770 * GameSettings.SCREEN_SCALE_Y + GameMain.tempRange))
            {
                ScaleX = GameSettings.SCREEN_SCALE_X * 2.6f,
                ScaleY = GameSettings.SCREEN_SCALE_Y * 2.6f,
                CurrentState = XUICheckBox.State.Enabled
            };
        }
        #endregion

        #region Update
        public override void Update(GameTime gameTime)
        {
            // In Win or Pause nothing below runs, so the player state and idle time freeze.
            if (GamePlay.GameState == GameState.Win)
                return;
            if (GamePlay.GameState == GameState.Pause)
                return;
            // The checkbox updates only while the player is not colliding and fewer than 18
            // switches have been used.
            if (LevelData.Player.StateAnimation != StateAnimation.Collide && LevelData.SwitchNumber < 18 && 
                !LevelData.Player.IsCollision)
            {
                boxLight.Update();
            }
            if (LevelData.Player.IsStart)
            {
                // Only the first touch's state is checked, and only a press that lands over the
                // checkbox counts.
                if (TouchManager.TouchCollection.Count > 0 && TouchManager.IsTouchOver(boxLight))
                {
                    if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed)
                    {
                        if (LevelData.Player.StateAnimation == StateAnimation.Walk ||
                            LevelData.Player.StateAnimation == StateAnimation.Slip)
                        {
                            // The count rises only during Walk or Slip and when not colliding. A
                            // press made while in another state does not increase it.
                            if (!LevelData.Player.IsCollision)
                                LevelData.SwitchNumber++;
                        }
                        // This runs on every press over the checkbox after the start, so it also
                        // catches a count that was already 18. For example, the 18th counted press
                        // makes the count 18, clamps it there and triggers the loss.
                        if (LevelData.SwitchNumber >= 18)
                        {
                            LevelData.SwitchNumber = 18;
                            GamePlay.GameState = GameState.Lose;
                            LevelData.seBubble.Play(GameSettings.SoundVolume, 0, 0);
                            LevelData.Player.AnimationNumber = 0;
                            LevelData.Player.StateAnimation = StateAnimation.Angry;
                        }
                    }
                }
                // Called every frame after the start, whether or not there was a touch.
                LevelData.Player.UpdateState(boxLight.CurrentState, gameTime);
            }
            // The start press is handled here, after the block above has been skipped, so the
            // press that starts the player is never counted as a switch.
            if (!LevelData.Player.IsStart)
            {
                if (TouchManager.TouchCollection.Count > 0 && TouchManager.IsTouchOver(boxLight))
                {
                    if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed)
                    {
                        LevelData.Player.IsStart = true;
                        LevelData.Player.StateAnimation = StateAnimation.Walk;
                        LevelData.Player.IdleTime = 0;
                    }
                }
                // This runs even on the frame IsStart is set, so IdleTime ends that frame at one
                // frame's milliseconds and not at 0.
                LevelData.Player.IdleTime += gameTime.ElapsedGameTime.Milliseconds;
                // After more than 3000 ms without a start press, roughly 188 frames at 16 ms each,
                // Sleep is set again on every frame until the player starts.
                if (LevelData.Player.IdleTime > 3000)
                    LevelData.Player.StateAnimation = StateAnimation.Sleep;
            }
        }
        #endregion

        #region Draw
        public override void Draw(GameTime gameTime)
        {
            // In Pass neither the background nor the checkbox is drawn.
            if (GamePlay.GameState == GameState.Pass)
                return;
            // The row is the 1-based current level minus one, and the column is the checkbox state
            // as an int. The background is drawn at 4 times the screen scale with its top at
            // GameMain.tempRange.
            spriteBatch.Draw(LevelData.T2dLevel[GameData.CurrentLevel - 1, (int)boxLight.CurrentState],
                new Vector2(0, GameMain.tempRange), null, Color.White, 0.0f, Vector2.Zero,
                new Vector2(GameSettings.SCREEN_SCALE_X * 4f, GameSettings.SCREEN_SCALE_Y * 4f),
                SpriteEffects.None, 1.0f);
            // Drawn after the background, so it appears on top.
            boxLight.Draw(spriteBatch);
        }
        #endregion
    }
}
