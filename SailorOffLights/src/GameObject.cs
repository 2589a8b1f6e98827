/*
 * Base for level objects that keep a screen-space position and a collision rectangle. Positions
 * arrive in design coordinates and are multiplied by the screen scale factors, with
 * GameMain.tempRange added to Y, both in the constructor and in the Position setter. Setting
 * Position, Width or Height rebuilds the collide box at the position with the current width and
 * height. Set the size before the position if the box must match.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

using XUILibrary;

namespace SailorOffLights
{
    public class GameObject
    {
        #region Protected Fields
        protected Vector2 position;
        protected Rectangle collide;
        protected int width;
        protected int height;
        #endregion

        #region Public Properties
        public Vector2 Position
        {
            get { return this.position; }
            set
            {
                this.position = value * new Vector2(GameSettings.SCREEN_SCALE_X, GameSettings.SCREEN_SCALE_Y) +
                    new Vector2(0, GameMain.tempRange);
                // The collide box is rebuilt at the scaled position and does not keep any offsets
                // that subclasses add to their own boxes.
                this.collide = new Rectangle((int)this.position.X, (int)this.position.Y, this.width, this.height);
            }
        }
        public int Width
        {
            get { return this.width; }
            // Width is stored as given, without scaling, unlike Position.
            set
            {
                this.width = value; this.collide = new Rectangle((int)this.position.X, (int)this.position.Y, this.width, this.height);
            }
        }
        public int Height
        {
            get { return this.height; }
            set
            {
                this.height = value; this.collide = new Rectangle((int)this.position.X, (int)this.position.Y, this.width, this.height);
            }
        }
        public Rectangle Collide
        {
            get { return this.collide; }
            // Stores the rectangle exactly as passed, with no scaling or offset.
            set { this.collide = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Width, height and collide stay zero here, so until a subclass or setter fills them the
        /// box is empty.
        /// </summary>
        public GameObject(Vector2 position)
        {
            this.position = position * new Vector2(GameSettings.SCREEN_SCALE_X, GameSettings.SCREEN_SCALE_Y) +
                new Vector2(0, GameMain.tempRange);
        }
        #endregion
    }
}
