/*
 * Shared base for scenes: holds the game, its graphics device and the SpriteBatch from the game's
 * services, and lets SceneManager switch scenes while an update is pending.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch; 

using XUILibrary;

namespace SailorOffLights
{
    public class SceneBase : DrawableGameComponent
    {
        #region Property
        protected GraphicsDevice device;
        protected SpriteBatch spriteBatch;
        protected Game game;
        #endregion

        #region Constructor
        public SceneBase(Game game)
            : base(game)
        {
            this.game = game;
            this.device = game.GraphicsDevice;
            // GetService returns null when no SpriteBatch is registered, so one must be added to
            // the services before any scene is built.
            this.spriteBatch = game.Services.GetService(typeof(SpriteBatch)) as SpriteBatch;
        }
        #endregion

        #region Update
        public override void Update(GameTime gameTime)
        {
            // Subclasses that override Update without calling base, as LevelManager does, skip
            // this check.
            if (SceneManager.IsTransform)
            {
                SceneManager.SwitchScene();
            }
        }
        #endregion
    }
}
