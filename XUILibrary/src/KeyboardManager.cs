/*
 * Tracks the keyboard between frames: Update moves the last snapshot into the earlier-state fields
 * and reads a new one, and the query methods compare those snapshots for one key. Update must run
 * once per frame before any query, or the comparisons use stale states.
 */
using Microsoft.Xna.Framework.Input;


namespace XUILibrary
{
    public static class KeyboardManager
    {
        static KeyboardState NOW_STATE;

        static KeyboardState LAST_STATE1;
        static KeyboardState LAST_STATE2;

        #region Update 每帧更新键盘状态
        /// <summary>
        /// 更新键盘状态
        /// 注：比如你要判断一个键的长按和单击时候必须每帧更新键盘状态
        /// 所以要使用该方法
        /// </summary>
        public static void Update()
        {
            // Both earlier-state fields get the snapshot from the previous Update, so IsKeyPress
            // and IsKeyClick compare against the same state; before the first Update every
            // snapshot is a default state with no key down.
            LAST_STATE1 = NOW_STATE;
            LAST_STATE2 = NOW_STATE;
            NOW_STATE = Keyboard.GetState();
        }
        #endregion
        #region IsKeyDown 返回一个键是否按下
        public static bool IsKeyDown(Keys keys)
        {
            return NOW_STATE.IsKeyDown(keys);
        }
        #endregion
        #region IsKeyPress 返回一个键是否长按
        public static bool IsKeyPress(Keys keys)
        {
            return (NOW_STATE.IsKeyDown(keys) && !LAST_STATE2.IsKeyDown(keys));
        }
        #endregion
        #region IsKeyClick 返回一个键是否单击
        public static bool IsKeyClick(Keys keys)
        {
            return (NOW_STATE.IsKeyDown(keys) && !LAST_STATE1.IsKeyDown(keys));
        }
        #endregion
        #region IsKeyUp 返回一个键是否松开
        public static bool IsKeyUp(Keys keys)
        {
            return NOW_STATE.IsKeyUp(keys);
        }
        #endregion
    }
}
