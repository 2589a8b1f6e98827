using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace XUILibrary
{
	/// <summary>
	/// XUI TextMenu
	/// </summary>
	public class XUITextMenu : XUIBase
	{
		#region Fields
		/// <summary>
		/// Font
		/// </summary>
		private SpriteFont font;
		/// <summary>
		/// Text
		/// </summary>
		private String text;
		/// <summary>
		/// Select color
		/// </summary>
		private Color selectColor;
		/// <summary>
		/// Is touch ?
		/// </summary>
		private bool isTouch;
		/// <summary>
		/// Is use click event ?
		/// </summary>
		private bool isUseClickEvent;
		/// <summary>
		/// Text area for touch
		/// </summary>
		private Rectangle area;
		/// <summary>
		/// Text origin
		/// </summary>
		private Vector2 textOrigin;
		#endregion

		#region Properties
		/// <summary>
		/// Text
		/// </summary>
		public string Text
		{
			get { return text; }
			// The touch area is rebuilt for the new text, as the Position setter builds it.
			set { text = value; Position = position; }
		}
		/// <summary>
		/// Select color
		/// </summary>
		public Color SelectColor
		{
			get { return selectColor; }
			set { selectColor = value; }
		}
		/// <summary>
		/// Font
		/// </summary>
		public SpriteFont Font
		{
			get { return font; }
		}
		/// <summary>
		/// Is touch ?
		/// </summary>
		public bool IsTouch
		{
			get { return isTouch; }
		}
		/// <summary>
		/// Position
		/// </summary>
		public Vector2 Position
		{
			get { return position; }
			set
			{
				position = value;
				// Rebuilds the touch area from the top-left corner (position minus origin) and the
				// unscaled text size. For example, position (100,50), origin (20,10) and text
				// measuring 80x24 give area (80,40,80,24). Scale and angle are not applied.
				area = new Rectangle((int)(position.X - textOrigin.X), (int)(position.Y - textOrigin.Y),
					(int)font.MeasureString(text).X, (int)font.MeasureString(text).Y);
			}
		}
		/// <summary>
		/// Text origin
		/// </summary>
		public Vector2 TextOrigin
		{
			get { return textOrigin; }
			set
			{
				textOrigin = value;
				// Rebuilds area with the new origin, the same way as the Position setter.
				area = new Rectangle((int)(position.X - textOrigin.X), (int)(position.Y - textOrigin.Y),
					(int)font.MeasureString(text).X, (int)font.MeasureString(text).Y);
			}
		}
		/// <summary>
		/// Is touch event ?
		/// </summary>
		public bool IsUseClickEvent
		{
			get { return isUseClickEvent; }
			set { isUseClickEvent = value; }
		}
		/// <summary>
		/// Text width
		/// </summary>
		public Int32 Width
		{
			// Measured on each call and unscaled.
			get { return (Int32)font.MeasureString(text).X; }
		}
		/// <summary>
		/// Text height
		/// </summary>
		public Int32 Height
		{
			get { return (Int32)font.MeasureString(text).Y; }
		}
		#endregion

		#region Events
		/// <summary>
		/// Click event
		/// </summary>
		public event System.EventHandler OnClick;
		#endregion

		/// <summary>
		/// XUITextMenu
		/// </summary>
		/// <param name="text">Text for draw</param>
		/// <param name="font">Texts font</param>
		public XUITextMenu(String text, SpriteFont font) : base("")
		{
			this.text = text;
			this.font = font;

			selectColor = Color.Red;
			TextOrigin = Vector2.Zero;
			sourceRectangle = Rectangle.Empty;
			isUseClickEvent = true;
			visualEffect = VisualEffect.Normal;
		}
		/// <summary>
		/// XUITextMenu
		/// </summary>
		/// <param name="text">Text for draw</param>
		/// <param name="font">Texts font</param>
		/// <param name="position">position</param>
		public XUITextMenu(String text, SpriteFont font, Vector2 position)
			: this(text, font)
		{
			Position = position;
		}
		/// <summary>
		/// Update TextMenu
		/// </summary>
		public override void Update()
		{
			if (enabled)
			{
				if (TouchManager.TouchCollection.Count > 0 && isUseClickEvent)
				{
					// Only the first touch is checked. A press or move inside area sets isTouch. A
					// release after that clears it and raises OnClick.
					if (TouchManager.IsTouchOver(area) && ((TouchManager.TouchCollection[0].State == TouchLocationState.Moved ||
						TouchManager.TouchCollection[0].State == TouchLocationState.Pressed)))
					{
						isTouch = true;
					}
					else if (isTouch && TouchManager.TouchCollection[0].State == TouchLocationState.Released)
					{
						isTouch = false;
						// Copying the handler to a local keeps it from becoming null between the
						// check and the call. The event args are passed as null.
						System.EventHandler handler = OnClick;
						if (handler != null)
							handler.Invoke(this, null);
					}
				}
				// The highlight and dragging run even when isUseClickEvent is false.
				UpdateVisualEffect();
				base.UpdateDrag();
			}
		}
		/// <summary>
		/// 터치에 따른 화면 효과
		/// </summary>
		protected override void UpdateVisualEffect()
		{
			if (TouchManager.TouchCollection.Count > 0)
			{
				// This hit test uses the font, text, position and scale, not area, so the
				// highlight and the click can disagree.
				if (TouchManager.IsTouchOver(font, text, position, new Vector2(scaleX, scaleY)) && ((TouchManager.TouchCollection[0].State == TouchLocationState.Moved ||
					TouchManager.TouchCollection[0].State == TouchLocationState.Pressed)))
				{
					TouchState = TouchState.Press;
				}
				else if (TouchManager.TouchCollection[0].State == TouchLocationState.Released)
				{
					TouchState = TouchState.Normal;
				}
			}
		}
		/// <summary>
		/// Draw TextMenu
		/// </summary>
		/// <param name="spriteBatch"></param>
		public override void Draw(SpriteBatch spriteBatch)
		{
			// Position and scale are multiplied by SCREEN_RATIO, and angle is stored in degrees.
			if (visible)
			{
				if (touchState == TouchState.Press)
					spriteBatch.DrawString(font, text, position * XUIManager.SCREEN_RATIO, selectColor,
						MathHelper.ToRadians(angle), textOrigin, new Vector2(scaleX, scaleY) * XUIManager.SCREEN_RATIO,
						spriteEffects, layerDepth);
				else
					spriteBatch.DrawString(font, text, position * XUIManager.SCREEN_RATIO, color,
						MathHelper.ToRadians(angle), textOrigin, new Vector2(scaleX, scaleY) * XUIManager.SCREEN_RATIO,
						spriteEffects, layerDepth);
			}
		}
	}
}
