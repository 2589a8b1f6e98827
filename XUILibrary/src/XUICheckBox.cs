/*
 * Draws a two-texture check box whose state flips on each completed click or tap. While the box is
 * enabled, Update runs the click handling and then the base visual effect and drag.
 * HandleClickEvent arms a click on a press over the box and toggles the state on a release. Draw
 * uses the second texture while the state is Enabled and otherwise leaves drawing to the base
 * class, which was given the first texture.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Graphics;

namespace XUILibrary
{
    public class XUICheckBox : XUIBase
    {
        /// <summary>
        /// 复选框状态
        /// </summary>
        public enum State
        {
            /// <summary>
            /// 开启
            /// </summary>
            Enabled,
            /// <summary>
            /// 禁用
            /// </summary>
            NotEnabled
        }

        /// <summary>
        /// Chooses the texture in Draw and is flipped between the two values by each completed
        /// click; it starts as NotEnabled unless a constructor is given a state.
        /// </summary>
        State currentState;
        /// <summary>
        /// Drawn while currentState is Enabled; the first texture goes to the base class instead of
        /// being kept here.
        /// </summary>
        Texture2D texture2;
        /// <summary>
        /// Set when a press lands over the box and cleared by the release that toggles the state,
        /// so it carries a click across the frames between press and release. The release is not
        /// tested against the box bounds.
        /// </summary>
        bool isClick;

        /// <summary>
        /// 获取或设置当前状态
        /// </summary>
        public State CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        /// <summary>
        /// 获取启用贴图
        /// </summary>
        public Texture2D Texture2
        {
            get { return texture2; }
        }

        /// <summary>
        /// 初始化XUICheckBox
        /// </summary>
        /// <param name="texture1">禁用贴图</param>
        /// <param name="texture2">启用贴图</param>
        public XUICheckBox(Texture2D texture1, Texture2D texture2)
            : base(texture1)
        {
            this.texture2 = texture2;
            this.currentState = State.NotEnabled;
            this.visualEffect = VisualEffect.Normal;
        }

        /// <summary>
        /// 初始化XUICheckBox
        /// </summary>
        /// <param name="texture1">禁用贴图</param>
        /// <param name="texture2">启用贴图</param>
        /// <param name="position">复选框位置</param>
        public XUICheckBox(Texture2D texture1, Texture2D texture2, Vector2 position)
            : base(texture1, position)
        {
            this.texture2 = texture2;
            this.currentState = State.NotEnabled;
            this.visualEffect = VisualEffect.Normal;
        }

        /// <summary>
        /// 初始化XUICheckBox
        /// </summary>
        /// <param name="texture1">禁用贴图</param>
        /// <param name="texture2">启用贴图</param>
        /// <param name="position">复选框位置</param>
        /// <param name="state">复选框状态</param>
        public XUICheckBox(Texture2D texture1, Texture2D texture2, Vector2 position, State state)
            : this(texture1, texture2, position)
        {
            // The chained constructor has already set NotEnabled, so this assignment replaces that
            // default.
            this.currentState = state;
        }

        /// <summary>
        /// 初始化XUICheckBox
        /// </summary>
        /// <param name="path1">禁用贴图路径</param>
        /// <param name="path2">启用贴图路径</param>
        public XUICheckBox(String path1, String path2)
            : base(path1)
        {
            this.currentState = State.NotEnabled;
            this.visualEffect = VisualEffect.Normal;
            // The base constructor loads the first path; the second texture is loaded here through
            // XUIHelper.LoadTexture.
            this.texture2 = XUIHelper.LoadTexture(path2);
        }

        /// <summary>
        /// 初始化XUICheckBox
        /// </summary>
        /// <param name="path1">禁用贴图路径</param>
        /// <param name="path2">启用贴图路径</param>
        /// <param name="position">复选框位置</param>
        public XUICheckBox(String path1, String path2, Vector2 position)
            : this(path1, path2)
        {
            // The path-only base constructor takes no position, so it is assigned after the
            // chained constructor finishes.
            this.position = position;
        }

        /// <summary>
        /// 初始化XUICheckBox
        /// </summary>
        /// <param name="path1">禁用贴图路径</param>
        /// <param name="path2">启用贴图路径</param>
        /// <param name="position">复选框位置</param>
        /// <param name="state">复选框状态</param>
        public XUICheckBox(String path1, String path2, Vector2 position, State state)
            : this(path1, path2, position)
        {
            this.currentState = state;
        }

        /// <summary>
        /// While enabled is false nothing runs, so the state stays as it is and presses are
        /// ignored; click handling comes before the visual effect and drag updates.
        /// </summary>
        public override void Update()
        {
            if (enabled)
            {
                HandleClickEvent();
                base.UpdateVisualEffect();
                base.UpdateDrag();
            }
        }

        private void HandleClickEvent()
        {
            // Only the first touch in the collection is read; a tap toggles when that touch is
            // seen Pressed over the box and later Released.
            if (XUIManager.InputMode == InputMode.Touch)
            {
                if (TouchManager.TouchCollection.Count > 0)
                {
                    if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed && TouchManager.IsTouchOver(this))
                    {
                        isClick = true;
                    }
                    // Pressed and Released are separate touch states, so the press that arms
                    // isClick cannot toggle in the same frame; the toggle happens on a later
                    // frame.
                    if (isClick && TouchManager.TouchCollection[0].State == TouchLocationState.Released)
                    {
                        if (currentState == State.NotEnabled)
                        {
                            currentState = State.Enabled;
                        }
                        else
                        {
                            currentState = State.NotEnabled;
                        }
                        isClick = false;
                    }
                }
            }
            if (XUIManager.InputMode == InputMode.Mouse)
            {
                // The mouse path follows the same two steps: a left press over the box arms the
                // click and a left-button-up toggles it.
                if (MouseManager.IsMouseLeftPress() && MouseManager.IsMouseOver(this))
                {
                    isClick = true;
                }
                if (isClick && MouseManager.IsMouseLeftUp())
                {
                    if (currentState == State.NotEnabled)
                    {
                        currentState = State.Enabled;
                    }
                    else
                    {
                        currentState = State.NotEnabled;
                    }
                    isClick = false;
                }
            }
        }

        /// <summary>
        /// 绘制XUICheckBox
        /// </summary>
        /// <param name="spriteBatch">SpriteBatch</param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                if (currentState == State.Enabled)
                {
                    // With no destination rectangle the texture is placed at position and scaled
                    // by scaleX and scaleY, both multiplied by SCREEN_RATIO. Otherwise each side
                    // of the destination rectangle is multiplied by the ratio and truncated, e.g.
                    // X 100 with ratio X 1.5 draws at 150. The angle is stored in degrees,
                    // converted here, and applied around the top-left origin.
                    if (destinationRectangle.IsEmpty)
                        spriteBatch.Draw(texture2,
                        position * XUIManager.SCREEN_RATIO,
                        sourceRectangle, color,
                        MathHelper.ToRadians(angle),
                        Vector2.Zero,
                        new Vector2(scaleX, scaleY) * XUIManager.SCREEN_RATIO,
                        spriteEffects, layerDepth);
                    else
                        spriteBatch.Draw(texture2,
                        new Rectangle((int)(destinationRectangle.X * XUIManager.SCREEN_RATIO.X), (int)(destinationRectangle.Y * XUIManager.SCREEN_RATIO.Y)
                            , (int)(destinationRectangle.Width * XUIManager.SCREEN_RATIO.X), (int)(destinationRectangle.Height * XUIManager.SCREEN_RATIO.Y)),
                        sourceRectangle, color,
                        MathHelper.ToRadians(angle), Vector2.Zero, spriteEffects, layerDepth);
                }
                else
                    base.Draw(spriteBatch);
            }
        }
    }
}
