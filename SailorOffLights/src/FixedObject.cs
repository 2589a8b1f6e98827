/*
 * Defines an immovable 120 by 120 block on top of GameObject, with a visibility flag and public
 * read and write access to the inherited position.
 */
using Microsoft.Xna.Framework;

namespace SailorOffLights
{
	/// <summary>
	/// 无法移动的台子
	/// </summary>
	public class FixedObject:GameObject
	{
		private bool visible;
		public bool Visible {
			get {
				return visible;
			}
			set {
				visible = value;
			}
		}

		/// <summary>
		/// Reads and writes the inherited position directly, with no scaling applied.
		/// </summary>
		public Vector2 SPosition
		{
			get { return position; }
			set { position = value; }
		}

		public FixedObject(Vector2 position)
			: base ( position)
		{
			// New blocks start visible.
			visible = true;
			this.Width = 120;
			this.height = 120;
		}
	}
}
