/*
 * Water patch that makes the player slip. Update, called each frame, checks the player's collider
 * against a 80×50 box offset by 25,15 design units. On overlap it sets the speed and slip flags
 * and starts the Slip animation and sound once. When there is no overlap, the slip flag is cleared
 * only after the player is back to walking.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

using XUILibrary;

namespace SailorOffLights
{
    public class Water : GameObject
    {
        #region Constructor
        public Water(Vector2 position): base(position)
        {
            this.width = (int)(80 * GameSettings.SCREEN_SCALE_X);
            this.height = (int)(50 * GameSettings.SCREEN_SCALE_Y);
            this.collide = new Rectangle
            (
                (int)(this.position.X + 25 * GameSettings.SCREEN_SCALE_X),
                (int)(this.position.Y + 15 * GameSettings.SCREEN_SCALE_Y),
                this.width, this.height
            );
        }
        #endregion

        #region Update
        public void Update()
        {
            if (LevelData.Player.Collider.Intersects(this.collide))
            {
                // These two flags are set again on every overlapping frame.
                LevelData.Player.IsSpeedUp = true;
                LevelData.Player.WalkOrSlip = true;
                // IsSlip makes the animation switch and sound happen once per entry. It is not
                // reset until the player is walking outside the box.
                if (!LevelData.Player.IsSlip)
                {
                    LevelData.Player.StateAnimation = StateAnimation.Slip;
                    LevelData.Player.IsSlip = true;
                    LevelData.seWater.Play(GameSettings.SoundVolume, 0, 0);
                }
                
                // Keeps the animation frame at 0 or 1 while on the water. For example, frame 2
                // wraps back to 0.
                if (LevelData.Player.AnimationNumber > 1)
                    LevelData.Player.AnimationNumber = 0;
            }
            else
            {
                // During Slip or any other state IsSlip stays set. This stops the sound from
                // replaying when the player leaves and re-enters before walking again.
                if (LevelData.Player.StateAnimation == StateAnimation.Walk)
                    LevelData.Player.IsSlip = false;
            }
        }
        #endregion
    }
}
