/*
 * A horizontal slider control: a bar texture with a knob, an XUIButton, whose place along the bar
 * encodes a value from 0 to 100. Pointer input moves the knob first and derives the value from
 * where it lands. Setting CurrentValue or moving the bar works the other way and places the knob
 * from the value, over a span of bar width minus knob width. The bar owns the knob: it takes it
 * out of XUIManager after creating it, updates it in UpdateVisualEffect and draws it in its own
 * Draw. Update does nothing unless the bar is enabled, and then handles input first, then the
 * knob's update, then dragging.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XUILibrary
{
    public class XUITrackBar : XUIBase
    {
        private XUIButton btn;
        /// <summary>
        /// Kept between 0 and 100; every setter that repositions the knob reads it.
        /// </summary>
        private float currentValue; //滑條目前的值。
        /// <summary>
        /// Pixels of knob travel per value unit, (bar width minus knob width) / 100: a 200-wide bar
        /// with a 20-wide knob gives 1.8.
        /// </summary>
        private float proportion;

        /// <summary>
        /// 收／取目前滑條的數值，數值在 0 ~ 100。

        /// </summary>
        public float CurrentValue
        {
            get { return currentValue; }
            set
            {
                currentValue = value;

                // Clamps after storing, so 150 becomes 100 and -5 becomes 0.
                if (currentValue > 100) currentValue = 100;
                else if (currentValue < 0) currentValue = 0;

                // Maps the value onto the span: with the bar 200 wide, the knob 20 wide and value
                // 25, the knob sits 45 pixels right of the bar's X; the knob's Y is kept.
                btn.Position = new Vector2(position.X + (texture.Width - btn.Width) * (currentValue / 100), btn.Position.Y);  
            }
        }

        /// <summary>
        /// 收滑條每一單位數值所對應的長度。
        /// </summary>
        public float Proportion
        {
            get { return proportion; }
        }

        /// <summary>
        /// 收滑條中間拖曳的那顆按鈕物件。
        /// </summary>
        public XUIButton Button
        {
            get { return btn; }
        }

        public override Vector2 Position
        {
            set
            {
                position = value;
                // Moving the bar takes the knob along, at the place CurrentValue gives it.
                btn.Position = value + new Vector2((texture.Width - btn.Width) * (currentValue / 100), texture.Height / 2 - btn.Height / 2);
            }
        }

        public override float X
        {
            set
            {
                // Keeps a non-empty DestinationRectangle in step with position; its X is an int,
                // so 12.7 is stored as 12.
                if (destinationRectangle.IsEmpty) position.X = value;
                else
                {
                    position.X = value;
                    destinationRectangle.X = (int)value;
                }

                // Recomputes the knob from CurrentValue and centres it vertically on the bar.
                btn.Position = position + new Vector2((texture.Width - btn.Width) * (currentValue / 100), texture.Height / 2 - btn.Height / 2);
            }
        }

        public override float Y
        {
            set
            {
                if (destinationRectangle.IsEmpty) position.Y = value;
                else
                {
                    position.Y = value;
                    destinationRectangle.Y = (int)value;
                }

                btn.Position = position + new Vector2((texture.Width - btn.Width) * (currentValue / 100), texture.Height / 2 - btn.Height / 2);
            }
        }

        /// <summary>
        /// 初始化一條滑條。
        /// </summary>
        /// <param name="t2dBar">滑條的貼圖。</param>
        /// <param name="t2dBtn">滑條中間拖曳的按鈕貼圖。</param>
        public XUITrackBar(Texture2D t2dBar, Texture2D t2dBtn)
            : base(t2dBar)
        {
            btn = new XUIButton(t2dBtn, new Vector2());
            // Starts the knob at the bar's centre, which matches the initial value of 50.
            btn.Position = Position + new Vector2(texture.Width / 2 - btn.Width / 2, texture.Height / 2 - btn.Height / 2);

            currentValue = 50;
            // The widths are whole pixels, so dividing by 100 and rounding to two places gives the
            // exact ratio: widths 200 and 20 give 1.8.
            proportion = Convert.ToSingle(Math.Round(Convert.ToDecimal(t2dBar.Width - t2dBtn.Width) / 100, 2));
            visualEffect = VisualEffect.Normal;

            // Taken out of XUIManager right after creation; from here on the bar alone updates and
            // draws the knob.
            XUIManager.Remove(btn);
        }

        public XUITrackBar(Texture2D t2dBar, Texture2D t2dBtn, Vector2 position)
            : this(t2dBar, t2dBtn)
        {
            // Goes through the Position override, so the knob moves along with the bar.
            Position = position;
        }

        /// <summary>
        /// 初始化一條滑條。
        /// </summary>
        /// <param name="barPath">滑條的貼圖路徑。</param>
        /// <param name="btnDragPath">滑條中間拖曳的按鈕貼圖路徑。</param>
        public XUITrackBar(string barPath, string btnDragPath)
            : base(barPath)
        {
            btn = new XUIButton(XUIHelper.LoadTexture(btnDragPath), new Vector2());
            btn.Position = Position + new Vector2(texture.Width / 2 - btn.Width / 2, texture.Height / 2 - btn.Height / 2);

            currentValue = 50;
            // Loads both textures again only to read their widths for the proportion.
            proportion = Convert.ToSingle(Math.Round(Convert.ToDecimal(XUIHelper.LoadTexture(barPath).Width - XUIHelper.LoadTexture(btnDragPath).Width) / 100, 2));
            visualEffect = VisualEffect.Normal;

            XUIManager.Remove(btn);
        }

        public XUITrackBar(string barPath, string btnDragPath, Vector2 position)
            : this(barPath, btnDragPath)
        {
            Position = position;
        }

        public override void Update()
        {
            if (enabled)
            {
                if (XUIManager.InputMode == InputMode.Touch) //處理觸控螢幕輸入。
                    if (TouchManager.TouchCollection.Count > 0)
                        if (TouchManager.IsTouchOver(this))
                        {
                            // Only the first touch point steers the knob, and it is centred under
                            // that point. CheckBorder then clamps the knob into the track, and the
                            // value is read from where the knob now is.
                            btn.Position = new Vector2(TouchManager.TouchCollection[0].Position.X - btn.Width / 2, btn.Position.Y);
                            CheckBorder();
                            // Value is the knob's offset divided by proportion: with the bar at X
                            // 50, proportion 1.8, knob width 20 and the pointer at 150, the knob
                            // goes to 140 and the value becomes 90 / 1.8 = 50.
                            currentValue = MathHelper.Clamp((btn.Position.X - position.X) / proportion, 0f, 100f);
                        }

                // Uses the held state rather than a click, so the knob keeps following the cursor
                // for as long as the button stays down over the bar.
                if (XUIManager.InputMode == InputMode.Mouse) //處理滑鼠輸入。
                    if (MouseManager.IsMouseLeftDown())
                        if (MouseManager.IsMouseOver(this))
                        {
                            // Same ordering as the touch branch: the knob follows the mouse, then
                            // the value is taken from its position.
                            btn.Position = new Vector2(MouseManager.Position.X - btn.Width / 2, btn.Position.Y);
                            CheckBorder();
                            currentValue = MathHelper.Clamp((btn.Position.X - position.X) / proportion, 0f, 100f);
                        }

                UpdateVisualEffect();
                UpdateDrag();
            }
        }

        protected override void UpdateDrag()
        {
            if (isUseDrag)
            {
                base.UpdateDrag();

                // While the whole bar is being dragged, the knob is placed at the bar's centre
                // rather than at the spot CurrentValue gives.
                if (isDragging) btn.Position = Position + new Vector2(texture.Width / 2 - btn.Width / 2, texture.Height / 2 - btn.Height / 2);
            }
        }

        protected override void UpdateVisualEffect()
        {
            // Replaces the bar's own effect update; only the knob is updated here.
            btn.Update();
        }

        /// <summary>
        /// 檢查滑條中間那顆按鈕有沒有超出滑條全長。
        /// </summary>
        private void CheckBorder()
        {
            // Keeps the knob's left edge between the bar's X and bar X plus bar width minus knob
            // width, the same span CurrentValue maps onto.
            if (btn.Position.X < position.X) btn.Position = new Vector2(position.X, btn.Position.Y);
            if (btn.Position.X > position.X + texture.Width - btn.Width) btn.Position = new Vector2(position.X + texture.Width - btn.Width, btn.Position.Y);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Positions are in virtual units and are multiplied by SCREEN_RATIO here, and the
                // scale is multiplied the same way.
                spriteBatch.Draw(texture, position * XUIManager.SCREEN_RATIO, sourceRectangle, color, MathHelper.ToRadians(angle), Vector2.Zero, new Vector2(scaleX, scaleY) * XUIManager.SCREEN_RATIO,
                    spriteEffects, layerDepth);
                // The knob is drawn after the bar in the same batch, using the bar's angle, scale,
                // effects and layer depth rather than its own.
                spriteBatch.Draw(btn.Texture, btn.Position * XUIManager.SCREEN_RATIO, btn.SourceRectangle, btn.Color, MathHelper.ToRadians(angle), Vector2.Zero, new Vector2(scaleX, scaleY) * XUIManager.SCREEN_RATIO,
                    spriteEffects, layerDepth);
            }
        }
    }
}
