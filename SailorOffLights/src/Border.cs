/*
 * Holds a rectangle given in design coordinates and turns it into screen space once, at
 * construction; later changes to the scale factors do not affect it.
 */
using Microsoft.Xna.Framework;

namespace SailorOffLights
{
    public class Border
    {
        #region Private Fields
        private Rectangle area;
        #endregion

        #region Public Properties
        public Rectangle Area
        {
            get { return this.area; }
        }
        #endregion

        #region Constructor
        public Border(Rectangle border)
        {
            // Every part is scaled and truncated to int, but only Y also gets GameMain.tempRange
            // added.
            this.area = new Rectangle(
            (int)(border.X * GameSettings.SCREEN_SCALE_X), (int)(border.Y * GameSettings.SCREEN_SCALE_Y) + GameMain.tempRange,
            (int)(border.Width * GameSettings.SCREEN_SCALE_X), (int)(border.Height * GameSettings.SCREEN_SCALE_Y));
        }
        #endregion
    }
}
