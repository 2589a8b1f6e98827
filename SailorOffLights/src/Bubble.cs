/*
 * A bubble that rises by a random per-update speed and drifts sideways, picking a new sideways
 * drift after each 100 ms of game time. Only its position is exposed to callers.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace SailorOffLights
{
    public class Bubble
    {
        //物件座標
        private Vector2 position;
        //方向
        private float direction;
        //速度
        private float speed;
        //時間
        private float time;
        /// <summary>
        /// 物件座標
        /// </summary>
        public Vector2 Position
        {
            get 
            { 
                return position; 
            }
        } 

        /// <summary>
        /// 泡泡建構
        /// </summary>
        public Bubble(Vector2 position)
        {
            this.position = position;

            // Random.Next excludes its upper bound, so the rise is 40 to 65 units per update
            // before scaling.
            speed = GameSettings.Random.Next(40, 66) * GameSettings.SCREEN_SCALE_Y;            
            // Next(5, 26) gives 5 to 25, and subtracting 15 gives -10 to 10, so the drift is
            // centred on zero; for example, 8 gives -7.
            direction = (GameSettings.Random.Next(5, 26) - 15) * GameSettings.SCREEN_SCALE_X;
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Update(GameTime gameTime)
        {            
            // The step is applied once per call and is not scaled by elapsed time. Subtracting
            // speed moves the bubble up because screen Y grows downward.
            position += new Vector2(direction, -speed);

            time += gameTime.ElapsedGameTime.Milliseconds;
            if (time > 100)
            {
                // Resetting to zero drops any time past 100, so rerolls come a little less often
                // than every 100 ms.
                time = 0;
                direction = (GameSettings.Random.Next(5, 26) - 15) * GameSettings.SCREEN_SCALE_X;
            }             
        }
    }
}
