/*
 * Holds the end point of a platform, with its position kept in scaled screen coordinates and not
 * in design units.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace SailorOffLights
{
	/// <summary>
	/// End,平台终点类
	/// </summary>
	public class End
	{	
		private Vector2 position;

		public Vector2 Position{
			set{
				// The setter only applies the screen scale; unlike the constructor, it adds no
				// GameMain.tempRange vertical offset.
				position = value*new Vector2(GameSettings.SCREEN_SCALE_X,GameSettings.SCREEN_SCALE_Y);
			}
			get{
				return position;
			}
		}

		public End (Vector2 position)
		{
			// Scales by the screen factors, then shifts down by GameMain.tempRange.
			this.position = position*new Vector2(GameSettings.SCREEN_SCALE_X,GameSettings.SCREEN_SCALE_Y)+new Vector2(0, GameMain.tempRange);
		}
	}
}
