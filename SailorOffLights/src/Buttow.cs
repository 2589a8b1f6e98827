/*
 * A GameObject with a small contact box: the first frame the player touches it, the player
 * switches to the Drop animation, the seButtow sound plays and the player's IsStop flag is set.
 * Update must run every frame for the check to happen, and it both reads and writes the shared
 * LevelData.Player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace SailorOffLights
{
    public class Buttow : GameObject
    {
        /// <summary>
        /// 地刺按鈕建構
        /// </summary>
        public Buttow(Vector2 position) : base(position)
        {
            width = (int)(80f * GameSettings.SCREEN_SCALE_X);
            height = (int)(50f * GameSettings.SCREEN_SCALE_Y);

            // The box is 80x50 scaled units, shifted 40 right and 35 down from position; at scale
            // 1 and position (100, 200) it spans x 140 to 220 and y 235 to 285.
            collide = new Rectangle((int)(this.position.X + 40f * GameSettings.SCREEN_SCALE_X), (int)(this.position.Y + 35f * GameSettings.SCREEN_SCALE_Y), width, height);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Requiring IsStop to be false means only the first frame of contact acts. While
            // IsStop stays true, further overlap is ignored.
            if (LevelData.Player.Collider.Intersects(collide) && !LevelData.Player.IsStop)
            {
                //切換到落下中動畫
                LevelData.Player.StateAnimation = StateAnimation.Drop;
                //防止已在播落下中動畫時重複播放落下音效
                if (LevelData.Player.IsStop == false)
                {
                    //落下音效
                    LevelData.seButtow.Play(GameSettings.SoundVolume, 0f, 0f);
                    //清除幀號
                    LevelData.Player.AnimationNumber = 0;
                    //已碰撞金針旗行動畫停止旗標
                    LevelData.Player.IsStop = true;

                }                
            }
        }
    }
}
