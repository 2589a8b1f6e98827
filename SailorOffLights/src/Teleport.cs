/*
 * Trigger object that moves the player to a target point. Two constructors give different
 * collision boxes: the one-argument form keeps a 160×116 box inside a 186×250 size, and the
 * two-argument form narrows it to 106×80. Update, called by the level each frame, checks overlap
 * with the player's collider, moves the player and switches it to the Trans animation. Because the
 * Position, Width and Height setters rebuild collide from position and size, calling them drops
 * the offsets set here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

using XUILibrary;

namespace SailorOffLights
{
    public class Teleport : GameObject
    {
        #region Private Fields
        /// <summary>
        /// Screen-space destination. It stays Vector2.Zero after the one-argument constructor until
        /// TargetPoint is set.
        /// </summary>
        private Vector2 targetPoint;
        #endregion

        #region Public Properties
        public Vector2 TargetPoint
        {
            get { return this.targetPoint; }
            // Scaled and offset as in the constructor.
            set { this.targetPoint = value * new Vector2(GameSettings.SCREEN_SCALE_X, GameSettings.SCREEN_SCALE_Y) + new Vector2(0, GameMain.tempRange); }
        }
        #endregion

        #region Constructor
        public Teleport(Vector2 position): base(position)
        {
            this.width = (int)(186 * GameSettings.SCREEN_SCALE_X);
            this.height = (int)(250 * GameSettings.SCREEN_SCALE_Y);
            // The box is offset by 14,120 and sized 160×116 design units, which does not match
            // width and height. With a scale of 0.5 the width becomes (int)93.
            this.collide = new Rectangle
            (
                    (int)(this.position.X + 14 * GameSettings.SCREEN_SCALE_X),
                    (int)(this.position.Y + 120 * GameSettings.SCREEN_SCALE_Y),
                    (int)(160 * GameSettings.SCREEN_SCALE_X), 
                    (int)(116 * GameSettings.SCREEN_SCALE_Y)
            );
        }
        /// <summary>
        /// Runs the one-argument constructor first, then replaces its size and box, so only these
        /// values remain.
        /// </summary>
        public Teleport(Vector2 position, Vector2 target): this(position)
        {
            this.width = (int)(106 * GameSettings.SCREEN_SCALE_X);
            this.height = (int)(80 * GameSettings.SCREEN_SCALE_Y);
            this.collide = new Rectangle
            (
                    (int)(this.position.X + 44 * GameSettings.SCREEN_SCALE_X),
                    (int)(this.position.Y + 130 * GameSettings.SCREEN_SCALE_Y),
                    this.width, 
                    this.height
            );
            this.targetPoint = target * new Vector2(GameSettings.SCREEN_SCALE_X, GameSettings.SCREEN_SCALE_Y) +
                new Vector2(0, GameMain.tempRange);
        }
        #endregion

        #region Update
        public void Update()
        {
            // Checked every frame. Position, animation and direction are written on every
            // overlapping frame.
            if (LevelData.Player.Collider.Intersects(this.collide))
            {
                LevelData.Player.Position = this.targetPoint;
                LevelData.Player.StateAnimation = StateAnimation.Trans;
                LevelData.Player.Direction = Direction.Down;
                // IsStop makes the animation reset and sound happen once per trip until other code
                // clears it.
                if (!LevelData.Player.IsStop)
                {
                    LevelData.Player.AnimationNumber = 0;
                    LevelData.Player.IsStop = true;
                    LevelData.seTrans.Play(GameSettings.SoundVolume, 0, 0);
                }
            }
        }
        #endregion
    }
}
