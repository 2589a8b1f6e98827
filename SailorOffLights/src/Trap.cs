/*
 * A 200x200 scaled GameObject whose hurt zone is a strip, 120 units across, anchored to one edge
 * chosen by Direction. The strip's depth is twice GamePlay.MoveValue, and it is rebuilt on every
 * Update. On overlap, the player is set to the Hurt animation and IsHurt is set. The seHurt sound
 * and the IsStop flag happen only while IsStop is still false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace SailorOffLights
{
    /// <summary>
    /// A trap hurts the player on contact, but only while the game-wide trap state is not Bottom.
    /// </summary>
    public class Trap : GameObject
    {
        //陷阱方向
        private Direction direction;
        //陷阱方向
        public Direction Direction
        {
            get { return direction; }
        }
        /// <summary>
        /// 陷阱建構
        /// </summary>
        public Trap(Vector2 position, Direction direction)
            : base(position)
        {
            width = (int)(200 * GameSettings.SCREEN_SCALE_X);
            height = (int)(200 * GameSettings.SCREEN_SCALE_Y);

            this.direction = direction;
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            // If direction matches no case, collide keeps its previous value.
            switch (direction)
            {
                case Direction.Down:
                    // Down anchors the strip to the bottom edge, 40 units in from the left. At
                    // scale 1, MoveValue 30 and position (0, 0), it spans x 40 to 160 and y 140 to
                    // 200.
                    collide = new Rectangle((int)(position.X + 40 * GameSettings.SCREEN_SCALE_X), (int)(position.Y + height - GamePlay.MoveValue * GameSettings.SCREEN_SCALE_Y * 2), (int)(120 * GameSettings.SCREEN_SCALE_X), (int)(GamePlay.MoveValue * GameSettings.SCREEN_SCALE_Y * 2));
                    break;
                case Direction.Up:
                    // Up anchors a strip of the same size to the top edge.
                    collide = new Rectangle((int)(position.X + 40 * GameSettings.SCREEN_SCALE_X), (int)position.Y, (int)(120 * GameSettings.SCREEN_SCALE_X), (int)(GamePlay.MoveValue * GameSettings.SCREEN_SCALE_Y * 2));
                    break;
                case Direction.Left:
                    // Left and Right swap the axes: the strip is 120 tall and 40 down from the
                    // top, anchored to the right edge for Left and the left edge for Right.
                    collide = new Rectangle((int)(position.X + width - GamePlay.MoveValue * GameSettings.SCREEN_SCALE_X * 2), (int)(position.Y + 40 * GameSettings.SCREEN_SCALE_Y), (int)(GamePlay.MoveValue * GameSettings.SCREEN_SCALE_X * 2), (int)(120 * GameSettings.SCREEN_SCALE_Y));
                    break;
                case Direction.Right:
                    collide = new Rectangle((int)position.X, (int)(position.Y + 40 * GameSettings.SCREEN_SCALE_Y), (int)(GamePlay.MoveValue * GameSettings.SCREEN_SCALE_X * 2), (int)(120 * GameSettings.SCREEN_SCALE_Y));
                    break;
            }

            // While the trap state is Bottom, the strip is still refreshed but contact has no
            // effect.
            if (GamePlay.TrapState != TrapState.Bottom)
            {
                //判斷玩家跟陷阱是否碰撞
                if (LevelData.Player.Collider.Intersects(collide))
                {
                    //切換到死亡動畫
                    if (LevelData.Player.StateAnimation != StateAnimation.Hurt) LevelData.Player.AnimationNumber = 0;
                    // Hurt and IsHurt are set on every frame of contact, but the frame counter
                    // above is zeroed only when the animation first changes to Hurt. Staying in
                    // contact therefore does not restart the animation.
                    LevelData.Player.StateAnimation = StateAnimation.Hurt;
                    LevelData.Player.IsHurt = true;
                    //防止舉行動畫會重複播放動畫
                    if (LevelData.Player.IsStop == false)
                    {
                        //死亡音效
                        LevelData.seHurt.Play(GameSettings.SoundVolume, 0f, 0f);
                        //清除幀號
                        LevelData.Player.AnimationNumber = 0;
                        //已碰撞金針旗行動畫停止旗標
                        LevelData.Player.IsStop = true;
                    }
                }
            }
        }
    }
}
