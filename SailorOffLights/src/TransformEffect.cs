/*
 * A full-screen fade. Draw stretches the mask texture over the viewport, tinted black at the
 * current alpha. Update raises alpha in FadeIn, lowers it in FadeOut, then stops at Complete. A
 * transition starts when a caller sets CurrentState to FadeIn. Alpha starts at zero and the state
 * at Complete, so nothing shows until then.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace SailorOffLights
{
    public class TransformEffect : SceneBase
    {
        //不透明度Texture2D
        private Texture2D t2dMask;
        //不透明度
        private float alpha;
        //目前轉換狀態
        private TransformState currentState;
        /// <summary>
        /// 目前轉換狀態
        /// </summary>
        public TransformState CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        /// <summary>
        /// 轉移特效建構
        /// </summary>
        public TransformEffect(Game game, Texture2D t2dMask)
            : base(game)
        {
            this.t2dMask = t2dMask;
            currentState = TransformState.Complete;
        }
        /// <summary>
        /// 更新
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (GameSettings.IsUseTransformEffect)
            {
                switch (currentState)
                {
                    //畫面淡入
                    case TransformState.FadeIn:
                        // Each update adds TransformSpeed / 5, capped at 1; a speed of 0.25 gives
                        // steps of 0.05, or 20 updates from 0 to full black. The cap yields
                        // exactly 1f, which is what makes the equality test work.
                        alpha = MathHelper.Min(alpha + GameSettings.TransformSpeed / 5f, 1f);
                        if (alpha == 1f)
                            currentState = TransformState.FadeOut;
                        break;
                    //畫面淡出
                    case TransformState.FadeOut:
                        // This mirrors the fade-in down to exactly 0f. Complete then leaves alpha
                        // at 0, so Draw paints an invisible overlay.
                        alpha = MathHelper.Max(alpha - GameSettings.TransformSpeed / 5f, 0f);
                        if (alpha == 0f)
                            currentState = TransformState.Complete;
                        break;
                }
            }
            else
            {
                // With the effect turned off, alpha is left unchanged and the state is held at
                // FadeOut, so this branch never reaches Complete.
                currentState = TransformState.FadeOut;
            }
        }

        /// <summary>
        /// 繪製
        /// </summary>
        public override void Draw(GameTime gameTime)
        {    
            spriteBatch.Begin();            
            // Multiplying Color.Black by alpha scales every channel, giving a black overlay whose
            // opacity equals alpha. This runs in every state.
            spriteBatch.Draw(t2dMask, GraphicsDevice.Viewport.Bounds, Color.Black * alpha);
            spriteBatch.End();
        }
        /// <summary>
        /// 轉換狀態
        /// </summary>
        public enum TransformState
        {
            FadeIn, FadeOut, Complete
        }
    }
}
