/*
 * Hit-tests touch input against screen regions. Update copies the touch panel's current points
 * into the shared TouchCollection field. Each IsTouchOver overload scans that collection and
 * returns true as soon as one point lies inside the region. The IsGestureOver overloads test only
 * the single position of a GestureSample passed in by the caller and read no shared state. The
 * XUIBase overloads multiply the control's bounds by XUIManager.SCREEN_RATIO, the same boxes
 * MouseManager.IsMouseOver builds, while the texture, rectangle, range and text overloads compare
 * raw coordinates; every bound includes its edges.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace XUILibrary
{
    public static class TouchManager
    {
        /// <summary>
        /// Public and writable; the IsTouchOver overloads see whatever it last held, so Update
        /// should run once per frame before they are called.
        /// </summary>
        public static TouchCollection TouchCollection;

        public static bool IsGestureOver(GestureSample gesture, XUIBase ui)
        {
            // With no DestinationRectangle the box is built from Position, Width, Height and
            // scale; with one, the rectangle's size is used as it is and the scale is ignored.
            if (ui.DestinationRectangle.IsEmpty)
            {
                if (ui.OriginState == OriginState.Zero)
                {
                    // Top-left origin: Position.X 100, Width 40, ScaleX 2 and SCREEN_RATIO.X 1.5
                    // give an X range of 150 to 270.
                    if (gesture.Position.X >= ui.Position.X * XUIManager.SCREEN_RATIO.X && gesture.Position.X <= (ui.Position.X + ui.Width * ui.ScaleX) * XUIManager.SCREEN_RATIO.X &&
                        gesture.Position.Y >= ui.Position.Y * XUIManager.SCREEN_RATIO.Y && gesture.Position.Y <= (ui.Position.Y + ui.Height * ui.ScaleY) * XUIManager.SCREEN_RATIO.Y) return true;
                }
                else
                {
                    // The half-size is scaled on both sides, as the control is drawn around its
                    // centre. For example, Position.X 100, Width 40 and ScaleX 2 give an X range
                    // of 60 to 140.
                    if (gesture.Position.X >= (ui.Position.X - ui.Width / 2 * ui.ScaleX) * XUIManager.SCREEN_RATIO.X && gesture.Position.X <= (ui.Position.X + ui.Width / 2 * ui.ScaleX) * XUIManager.SCREEN_RATIO.X &&
                        gesture.Position.Y >= (ui.Position.Y - ui.Height / 2 * ui.ScaleY) * XUIManager.SCREEN_RATIO.Y && gesture.Position.Y <= (ui.Position.Y + ui.Height / 2 * ui.ScaleY) * XUIManager.SCREEN_RATIO.Y) return true;
                }
            }

            else
            {
                if (ui.OriginState == OriginState.Zero)
                {
                    // Here the rectangle's X and Y are its top-left corner, and they are scaled by
                    // the screen ratio together with its size.
                    if (gesture.Position.X >= ui.DestinationRectangle.X * XUIManager.SCREEN_RATIO.X && gesture.Position.X <= (ui.DestinationRectangle.X + ui.DestinationRectangle.Width) * XUIManager.SCREEN_RATIO.X &&
                        gesture.Position.Y >= ui.DestinationRectangle.Y * XUIManager.SCREEN_RATIO.Y && gesture.Position.Y <= (ui.DestinationRectangle.Y + ui.DestinationRectangle.Height) * XUIManager.SCREEN_RATIO.Y) return true;
                }
                else
                {
                    // Here the rectangle's X and Y are taken as its centre; Width is an int, so X
                    // 200 with Width 51 gives 175 to 225 before the ratio.
                    if (gesture.Position.X >= (ui.DestinationRectangle.X - ui.DestinationRectangle.Width / 2) * XUIManager.SCREEN_RATIO.X && gesture.Position.X <= (ui.DestinationRectangle.X + ui.DestinationRectangle.Width / 2) * XUIManager.SCREEN_RATIO.X &&
                        gesture.Position.Y >= (ui.DestinationRectangle.Y - ui.DestinationRectangle.Height / 2) * XUIManager.SCREEN_RATIO.Y && gesture.Position.Y <= (ui.DestinationRectangle.Y + ui.DestinationRectangle.Height / 2) * XUIManager.SCREEN_RATIO.Y) return true;
                }
            }

            return false;
        }

        public static bool IsGestureOver(GestureSample gesture, Texture2D texture, Vector2 position)
        {
            // Uses the unscaled texture size and no screen ratio, so position must already be in
            // touch coordinates.
            if (gesture.Position.X >= position.X && gesture.Position.X <= texture.Width + position.X &&
                gesture.Position.Y >= position.Y && gesture.Position.Y <= texture.Height + position.Y) return true;

            return false;
        }

        public static bool IsGestureOver(GestureSample gesture, int minX, int maxX, int minY, int maxY)
        {
            // Both limits are inclusive.
            if (gesture.Position.X >= minX && gesture.Position.X <= maxX &&
                gesture.Position.Y >= minY && gesture.Position.Y <= maxY) return true;

            return false;
        }

        public static bool IsGestureOver(GestureSample gesture, Rectangle rect)
        {
            // Unlike Rectangle.Contains, the right and bottom edges count as inside here: X 10
            // with Width 20 accepts 10 through 30.
            if (gesture.Position.X >= rect.X && gesture.Position.X <= rect.X + rect.Width &&
                gesture.Position.Y >= rect.Y && gesture.Position.Y <= rect.Y + rect.Height) return true;

            return false;
        }

        public static bool IsGestureOver(GestureSample gesture, SpriteFont font, string text, Vector2 position)
        {
            // Text bounds come from MeasureString at the font's natural size, anchored at position
            // as the top-left corner; the string is measured twice, once for each axis.
            if (gesture.Position.X >= position.X && gesture.Position.X <= position.X + font.MeasureString(text).X &&
                gesture.Position.Y >= position.Y && gesture.Position.Y <= position.Y + font.MeasureString(text).Y) return true;

            return false;
        }

        public static bool IsGestureOver(GestureSample gesture, SpriteFont font, string text, Vector2 position, Vector2 scale)
        {
            // Multiplies the measured size by scale, which matches text drawn with that scale and
            // a zero origin: text measuring 80 by 20 at scale (2, 2) from position (10, 10) covers
            // 10 to 170 across and 10 to 50 down.
            if (gesture.Position.X >= position.X && gesture.Position.X <= position.X + font.MeasureString(text).X * scale.X &&
                gesture.Position.Y >= position.Y && gesture.Position.Y <= position.Y + font.MeasureString(text).Y * scale.Y) return true;

            return false;
        }

        public static bool IsTouchOver(XUIBase ui)
        {
            // The choice between DestinationRectangle and Position-based bounds is made once,
            // outside the loop; the origin check runs again for each touch point.
            if (ui.DestinationRectangle.IsEmpty)
            {
                // Every point in the collection is tested whatever its TouchLocationState, so a
                // point being released still counts; an empty collection gives false.
                foreach (TouchLocation tl in TouchCollection)
                {
                    if (ui.OriginState == OriginState.Zero)
                    {
                        if (tl.Position.X >= ui.Position.X * XUIManager.SCREEN_RATIO.X && tl.Position.X <= (ui.Position.X + ui.Width * ui.ScaleX) * XUIManager.SCREEN_RATIO.X &&
                             tl.Position.Y >= ui.Position.Y * XUIManager.SCREEN_RATIO.Y && tl.Position.Y <= (ui.Position.Y + ui.Height * ui.ScaleY) * XUIManager.SCREEN_RATIO.Y) return true;
                    }
                    else
                    {
                        if (tl.Position.X >= (ui.Position.X - ui.Width / 2 * ui.ScaleX) * XUIManager.SCREEN_RATIO.X && tl.Position.X <= (ui.Position.X + ui.Width / 2 * ui.ScaleX) * XUIManager.SCREEN_RATIO.X &&
                             tl.Position.Y >= (ui.Position.Y - ui.Height / 2 * ui.ScaleY) * XUIManager.SCREEN_RATIO.Y && tl.Position.Y <= (ui.Position.Y + ui.Height / 2 * ui.ScaleY) * XUIManager.SCREEN_RATIO.Y) return true;
                    }
                }
            }

            else
            {
                foreach (TouchLocation tl in TouchCollection)
                {
                    if (ui.OriginState == OriginState.Zero)
                    {
                        if (tl.Position.X >= ui.DestinationRectangle.X * XUIManager.SCREEN_RATIO.X && tl.Position.X <= (ui.DestinationRectangle.X + ui.DestinationRectangle.Width) * XUIManager.SCREEN_RATIO.X &&
                             tl.Position.Y >= ui.DestinationRectangle.Y * XUIManager.SCREEN_RATIO.Y && tl.Position.Y <= (ui.DestinationRectangle.Y + ui.DestinationRectangle.Height) * XUIManager.SCREEN_RATIO.Y) return true;
                    }
                    else
                    {
                        if (tl.Position.X >= (ui.DestinationRectangle.X - ui.DestinationRectangle.Width / 2) * XUIManager.SCREEN_RATIO.X && tl.Position.X <= (ui.DestinationRectangle.X + ui.DestinationRectangle.Width / 2) * XUIManager.SCREEN_RATIO.X &&
                             tl.Position.Y >= (ui.DestinationRectangle.Y - ui.DestinationRectangle.Height / 2) * XUIManager.SCREEN_RATIO.Y && tl.Position.Y <= (ui.DestinationRectangle.Y + ui.DestinationRectangle.Height / 2) * XUIManager.SCREEN_RATIO.Y) return true;
                    }
                }
            }
            
            return false;
        }

        public static bool IsTouchOver(Texture2D texture, Vector2 position)
        {
            // One touch inside the texture's unscaled bounds is enough; the remaining points are
            // not checked.
            foreach (TouchLocation tl in TouchCollection)
            {
                if (tl.Position.X >= position.X && tl.Position.X <= position.X + texture.Width &&
                    tl.Position.Y >= position.Y && tl.Position.Y <= position.Y + texture.Height) return true;
            }

            return false;
        }

        public static bool IsTouchOver(int minX, int maxX, int minY, int maxY)
        {
            foreach (TouchLocation tl in TouchCollection)
            {
                if (tl.Position.X >= minX && tl.Position.X <= maxX &&
                    tl.Position.Y >= minY && tl.Position.Y <= maxY) return true;
            }

            return false;
        }

        public static bool IsTouchOver(Rectangle rect)
        {
            foreach (TouchLocation tl in TouchCollection)
            {
                if (tl.Position.X >= rect.X && tl.Position.X <= rect.X + rect.Width &&
                    tl.Position.Y >= rect.Y && tl.Position.Y <= rect.Y + rect.Height) return true;
            }

            return false;
        }

        public static bool IsTouchOver(SpriteFont font, string text, Vector2 position)
        {
            foreach (TouchLocation tl in TouchCollection)
            {
                // MeasureString runs twice for each touch point tested.
                if (tl.Position.X >= position.X && tl.Position.X <= position.X + font.MeasureString(text).X &&
                    tl.Position.Y >= position.Y && tl.Position.Y <= position.Y + font.MeasureString(text).Y) return true;
            }

            return false;
        }

        public static bool IsTouchOver(SpriteFont font, string text, Vector2 position, Vector2 scale)
        {
            foreach (TouchLocation tl in TouchCollection)
            {
                if (tl.Position.X >= position.X && tl.Position.X <= position.X + font.MeasureString(text).X * scale.X &&
                    tl.Position.Y >= position.Y && tl.Position.Y <= position.Y + font.MeasureString(text).Y * scale.Y) return true;
            }

            return false;
        }

        public static void Update()
        {
            // Replaces the whole collection on each call; points are not merged with those of
            // earlier frames.
            TouchCollection = TouchPanel.GetState();
        }
    }
}
