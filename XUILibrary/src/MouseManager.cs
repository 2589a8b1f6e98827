/*
 * Keeps snapshots of the mouse from recent frames and answers questions about them: whether the
 * cursor lies inside a region, whether a button is held or has just gone down, and which way the
 * wheel has turned. Update copies the stored snapshot aside and then reads Mouse.GetState, so it
 * must run once per frame before any query. Every query reads only the stored snapshots, so all
 * answers within one frame agree. Hit tests on an XUIBase multiply the control's coordinates by
 * XUIManager.SCREEN_RATIO before comparing them with the cursor's pixel position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XUILibrary
{
    public static class MouseManager
    {
        /// <summary>
        /// Snapshot taken by the latest Update, read by every position, button and wheel query;
        /// until the first Update it holds a default MouseState.
        /// </summary>
        private static MouseState NOW_STATE; //目前的滑鼠狀態。
        /// <summary>
        /// Snapshot from the Update before the latest one; the click checks and both
        /// wheel-direction checks compare against it.
        /// </summary>
        private static MouseState LAST_STATE1; //上一幀的滑鼠狀態。
        private static MouseState LAST_STATE2; //上二幀的滑鼠狀態。

        /// <summary>
        /// 收滑鼠滾輪目前的數值。
        /// </summary>
        public static int MouseScrollWheelValue
        {
            // ScrollWheelValue is a running total, not a per-frame change; use the two
            // wheel-direction checks to detect turning.
            get { return NOW_STATE.ScrollWheelValue; }
        }
        
        /// <summary>
        /// 更新鼠滑狀態。
        /// </summary>
        public static void Update()
        {
            // The copies must come before GetState overwrites NOW_STATE, or the previous snapshot
            // would equal the current one and no edge check could ever return true.
            LAST_STATE1 = NOW_STATE; //記錄上一幀的滑鼠狀態。
            LAST_STATE2 = NOW_STATE; //記錄上二幀的滑鼠狀態。
            NOW_STATE = Mouse.GetState(); //取目前的滑鼠狀態。
        }

        /// <summary>
        /// 檢查滑鼠是否位於一個範圍內。
        /// </summary>
        /// <param name="minX">範圍 X 座標最小值。</param>
        /// <param name="maxX">範圍 X 座標最大值。</param>
        /// <param name="minY">範圍 Y 座標最小值。</param>
        /// <param name="maxY">範圍 Y 座標最大值。</param>
        public static bool IsMouseOver(int minX, int maxX, int minY, int maxY)
        {
            // Both limits are inclusive: minX 10 and maxX 30 accept X values 10 through 30, which
            // is 21 pixels.
            if (NOW_STATE.X >= minX && NOW_STATE.X <= maxX &&
                    NOW_STATE.Y >= minY && NOW_STATE.Y <= maxY) return true;

            return false;
        }

        public static bool IsMouseOver(Rectangle rect)
        {
            // Right and bottom edges count as inside, so a rectangle at X 10 with Width 20 accepts
            // X 10 through 30; no screen ratio is applied, so rect must be given in cursor pixels.
            if (NOW_STATE.X >= rect.X && NOW_STATE.X <= rect.X + rect.Width &&
                    NOW_STATE.Y >= rect.Y && NOW_STATE.Y <= rect.Y + rect.Height) return true;

            return false;
        }

        public static bool IsMouseOver(Texture2D texture, Vector2 position)
        {
            // Uses the texture's unscaled size and no screen ratio, so it matches only a texture
            // drawn at scale 1 with position already in pixel space.
            if (NOW_STATE.X >= position.X && NOW_STATE.X <= position.X + texture.Width &&
                NOW_STATE.Y >= position.Y && NOW_STATE.Y <= position.Y + texture.Height) return true;

            return false;
        }

        /// <summary>
        /// Tests against the same bounds as TouchManager.IsTouchOver for XUIBase.
        /// </summary>
        public static bool IsMouseOver(XUIBase ui)
        {
            // An empty DestinationRectangle means the box comes from Width and Height times the
            // control's scale; otherwise the rectangle's own size is used and the scale is
            // ignored.
            if (ui.DestinationRectangle.IsEmpty)
            {
                if (ui.OriginState == OriginState.Zero)
                {
                    // Top-left origin: the box runs from Position to Position plus the scaled
                    // size, all times SCREEN_RATIO; Position.X 100, Width 40, ScaleX 2 and
                    // SCREEN_RATIO.X 1.5 give an X range of 150 to 270.
                    if (NOW_STATE.X >= ui.Position.X * XUIManager.SCREEN_RATIO.X && NOW_STATE.X <= (ui.Position.X + ui.Width * ui.ScaleX) * XUIManager.SCREEN_RATIO.X &&
                        NOW_STATE.Y >= ui.Position.Y * XUIManager.SCREEN_RATIO.Y && NOW_STATE.Y <= (ui.Position.Y + ui.Height * ui.ScaleY) * XUIManager.SCREEN_RATIO.Y) return true;
                }
                else
                {
                    // Centred origin: half the scaled size lies on each side of Position before
                    // the ratio is applied.
                    if (NOW_STATE.X >= (ui.Position.X - ui.Width / 2 * ui.ScaleX) * XUIManager.SCREEN_RATIO.X && NOW_STATE.X <= (ui.Position.X + ui.Width / 2 * ui.ScaleX) * XUIManager.SCREEN_RATIO.X &&
                        NOW_STATE.Y >= (ui.Position.Y - ui.Height / 2 * ui.ScaleY) * XUIManager.SCREEN_RATIO.Y && NOW_STATE.Y <= (ui.Position.Y + ui.Height / 2 * ui.ScaleY) * XUIManager.SCREEN_RATIO.Y) return true;
                }
            }

            else
            {
                if (ui.OriginState == OriginState.Zero)
                {
                    if (NOW_STATE.X >= ui.DestinationRectangle.X * XUIManager.SCREEN_RATIO.X && NOW_STATE.X <= (ui.DestinationRectangle.X + ui.DestinationRectangle.Width) * XUIManager.SCREEN_RATIO.X &&
                        NOW_STATE.Y >= ui.DestinationRectangle.Y * XUIManager.SCREEN_RATIO.Y && NOW_STATE.Y <= (ui.DestinationRectangle.Y + ui.DestinationRectangle.Height) * XUIManager.SCREEN_RATIO.Y) return true;
                }
                else
                {
                    // Rectangle Width and Height are ints, so the halving truncates: Width 41 puts
                    // 20 pixels on each side of X before the ratio.
                    if (NOW_STATE.X >= (ui.DestinationRectangle.X - ui.DestinationRectangle.Width / 2) * XUIManager.SCREEN_RATIO.X && NOW_STATE.X <= (ui.DestinationRectangle.X + ui.DestinationRectangle.Width / 2) * XUIManager.SCREEN_RATIO.X &&
                        NOW_STATE.Y >= (ui.DestinationRectangle.Y - ui.DestinationRectangle.Height / 2) * XUIManager.SCREEN_RATIO.Y && NOW_STATE.Y <= (ui.DestinationRectangle.Y + ui.DestinationRectangle.Height / 2) * XUIManager.SCREEN_RATIO.Y) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 檢查滑鼠『左鍵』是否被『按下』。
        /// </summary>
        public static bool IsMouseLeftPress()
        {
            // True when the left button is pressed in the newest snapshot and released in
            // LAST_STATE2; holding the button makes it false again on the next frame.
            if (NOW_STATE.LeftButton == ButtonState.Pressed && LAST_STATE2.LeftButton == ButtonState.Released) return true;

            return false;
        }

        /// <summary>
        /// 檢查滑鼠『右鍵』是否被『按下』。
        /// </summary>
        public static bool IsMouseRightPress()
        {
            if (NOW_STATE.RightButton == ButtonState.Pressed && LAST_STATE2.RightButton == ButtonState.Released) return true;

            return false;
        }

        /// <summary>
        /// 檢查滑鼠『左鍵』是否被『點擊』。
        /// </summary>
        public static bool IsMouseLeftClick()
        {
            // Edge check: pressed now and released in the snapshot before. A press held for ten
            // frames gives true on the first frame only, while IsMouseLeftDown gives true on all
            // ten.
            if (NOW_STATE.LeftButton == ButtonState.Pressed && LAST_STATE1.LeftButton == ButtonState.Released) return true;

            return false;
        }

        /// <summary>
        /// 檢查滑鼠『右鍵』是否被『點擊』。
        /// </summary>
        public static bool IsMouseRightClick()
        {
            if (NOW_STATE.RightButton == ButtonState.Pressed && LAST_STATE1.RightButton == ButtonState.Released) return true;

            return false;
        }

        /// <summary>
        /// 檢查滑鼠『左鍵』是否被『按著』。
        /// </summary>
        public static bool IsMouseLeftDown()
        {
            if (NOW_STATE.LeftButton == ButtonState.Pressed) return true;

            return false;
        }

        /// <summary>
        /// 檢查滑鼠『左鍵』是否沒被『按著』。
        /// </summary>
        public static bool IsMouseLeftUp()
        {
            if (NOW_STATE.LeftButton == ButtonState.Released) return true;

            return false;
        }

        /// <summary>
        /// 檢查滑鼠『右鍵』是否被『按著』。
        /// </summary>
        public static bool IsMouseRightDown()
        {
            if (NOW_STATE.RightButton == ButtonState.Pressed) return true;

            return false;
        }

        /// <summary>
        /// 檢查滑鼠『右鍵』是否沒被『按著』。
        /// </summary>
        public static bool IsMouseRightUp()
        {
            if (NOW_STATE.RightButton == ButtonState.Released) return true;

            return false;
        }

        /// <summary>
        /// 檢查滑鼠滾輪是否『往上』滾動。
        /// </summary>
        public static bool IsMouseScrollWheelUpward()
        {
            // Any rise in the wheel total between two consecutive Updates counts, whatever its
            // size; with no change both direction checks return false.
            if (NOW_STATE.ScrollWheelValue > LAST_STATE1.ScrollWheelValue) return true;

            return false;
        }

        /// <summary>
        /// 檢查滑鼠滾輪是否『往下』滾動。
        /// </summary>
        public static bool IsMouseScrollWheelDownward()
        {
            if (NOW_STATE.ScrollWheelValue < LAST_STATE1.ScrollWheelValue) return true;

            return false;
        }

        /// <summary>
        /// 收滑鼠的 X 座標。
        /// </summary>
        public static int X
        {
            get { return NOW_STATE.X; }
        }

        /// <summary>
        /// 收滑鼠的 Y 座標。
        /// </summary>
        public static int Y
        {
            get { return NOW_STATE.Y; }
        }

        /// <summary>
        /// 收滑鼠的座標 ( X , Y )。
        /// </summary>
        public static Vector2 Position
        {
            // Builds a new Vector2 from the stored snapshot on each read, so it shows the cursor
            // as of the latest Update.
            get { return new Vector2(NOW_STATE.X, NOW_STATE.Y); }
        }

        /// <summary>
        /// 設定滑鼠座標。
        /// </summary>
        public static void SetMousePosition(int x, int y)
        {
            // Moves the system cursor at once, but X, Y and Position keep reporting the stored
            // snapshot until the next Update reads the new place.
            Mouse.SetPosition(x, y);
        }
    }
}
