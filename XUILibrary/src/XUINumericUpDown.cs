/*
 * A numeric up/down control: a frame with an optional background, a number shown as text, and two
 * buttons that step the number between a minimum and a maximum. The control owns both buttons and
 * updates and draws them itself instead of leaving them to XUIManager. Every change of value,
 * position or style runs a layout step that sets where the text and the buttons go. Style1 centres
 * the value inside the frame and puts the buttons on its right edge; Style2 lays out the sub
 * button, the "value / max" text and the add button in a row. A touch drag moves the whole control
 * through the Position setter, which reruns that layout.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;

namespace XUILibrary
{
    public class XUINumericUpDown : XUIBase, IXUIText
    {
        #region Field region

        /// <summary>
        /// The shown value. The buttons change it in StepValue increments, rounded to two decimals
        /// and clamped to [minValue, maxValue].
        /// </summary>
        private double currentValue;
        private double minValue;
        private double maxValue;
        private double stepValue;

        private XUIButton btnAdd;
        private XUIButton btnSub;

        private SpriteFont font;
        private Vector2 offset;

        /// <summary>
        /// Only X is used: the width of the "value / max" string, from which the Style2 add
        /// button's X is derived.
        /// </summary>
        private Vector2 textPoint;
        /// <summary>
        /// Top-left of the drawn text in unscaled control coordinates; Draw multiplies it by
        /// XUIManager.SCREEN_RATIO.
        /// </summary>
        private Vector2 textPosition;

        Texture2D t2dBackground;

        NumericUpDownStyle style;

        /// <summary>
        /// padding, textScale and area are results of FitTextSize, exposed through IXUIText.
        /// </summary>
        private float padding;
        private float textScale;
        private Rectangle area;
        private Color textColor;

        #endregion

        #region Property region

        public double CurrentValue
        {
            get { return currentValue; }
            set
            { 
                // Not clamped to MinValue or MaxValue; only the buttons clamp. The current style's
                // layout is redone on every set.
                currentValue = value;
                Style = style;
            }
        }

        public double MinValue
        {
            get { return minValue; }
            set
            {
                // Neither the current value nor the layout is touched; the new bound takes effect
                // at the next sub click.
                minValue = value;
            }
        }

        public double MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = value;
                // Style2 shows "value / max", so its add button moves with the text's width.
                Style = style;
            }
        }

        public double StepValue
        {
            get { return stepValue; }
            set
            {
                // Read only by the click handlers, so the new step applies from the next click.
                stepValue = value;
            }
        }

        public XUIButton SubButton
        {
            get { return btnSub; }
        }

        public XUIButton AddButton
        {
            get { return btnAdd; }
        }

        public Vector2 Offset
        {
            get { return offset; }
            set
            {
                // Only the add button moves here. The text picks up the new offset at the next
                // layout, and the sub button always sits at Position with no offset.
                offset = value;
                btnAdd.Position = new Vector2(position.X + textPoint.X + btnSub.Width + offset.X * 2, position.Y + offset.Y);
            }
        }

        public int Width
        {
            // Both button widths plus the width of the "value / max" string, whatever the style;
            // buttons 32 wide and text 60 wide give 124.
            get { return btnAdd.Width + btnSub.Width + (int)font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).X; }
        }

        public int Height
        {
            // Both button heights plus the height of the same "value / max" string.
            get { return btnAdd.Height + btnSub.Height + (int)font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).Y; }
        }

        /// <summary>
        /// Hides the base Position so the buttons and text move with the control, laid out in its
        /// style. A write through the base type moves only the frame.
        /// </summary>
        public new Vector2 Position
        {
            get { return position; }
            set
            {
                position = value;
                Style = style;
            }
        }

        public NumericUpDownStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                // Style1 recomputes the area, scale and button spots through FitTextSize; the
                // Style2 branch keeps whatever textScale is already set.
                switch (value)
                {
                    case NumericUpDownStyle.Style1:
                        FitTextSize();
                        break;
                    case NumericUpDownStyle.Style2:
                        // The sub button at Position, the "value / max" text after it, then the add button.
                        textPoint = new Vector2(font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).X, 0);
                        // Example: Position (10,20), sub button 32 wide, Offset (4,0) and text 60
                        // wide give an add button X of 10 + 60 + 32 + 8 = 110. The text starts at
                        // X = 10 + 32 + 4 = 46, so one offset of space lies on each side of it.
                        btnAdd.Position = new Vector2(position.X + textPoint.X + btnSub.Width + offset.X * 2, position.Y + offset.Y);
                        // Y lines the text's bottom edge up with the sub button's bottom: a button
                        // 32 tall and text 24 tall give Y = 20 + 8 + offset.Y.
                        textPosition = new Vector2(position.X + btnSub.Width + offset.X, position.Y + (btnSub.Height - font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).Y) + offset.Y);
                        btnSub.Position = position;
                        break;
                }
            }
        }
        

        public Texture2D Background
        {
            get { return t2dBackground; }
            set { t2dBackground = value; }
        }

        public SpriteFont Font
        {
            get { return font; }
            set { font = value; }
        }

        #region IXUIText 成員

        public string Text
        {
            // Always the bare value, even in Style2 where "value / max" is drawn; assignments are
            // dropped.
            get { return currentValue.ToString(); }
            set { }
        }

        public Vector2 TextPosition
        {
            get { return textPosition; }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public float Padding
        {
            get { return padding; }
        }

        public float TextScale
        {
            get { return textScale; }
        }

        public Rectangle TextArea
        {
            get { return area; }
        }

        #endregion

        #endregion

        #region Constructor Region

        /// <summary>
        /// The path-based constructors load the font and button textures through XUIHelper; the
        /// Texture2D ones use the objects as passed.
        /// </summary>
        public XUINumericUpDown(string framePath, string btnAddPath, string btnSubPath, string fontPath)
            : base(framePath)
        {
            Initialize(fontPath, btnAddPath, btnSubPath);
        }

        public XUINumericUpDown(String framePath, String btnAddPath, String btnSubPath, String fontPath, Vector2 position)
            : base(framePath, position)
        {
            Initialize(fontPath, btnAddPath, btnSubPath);
        }

        public XUINumericUpDown(Texture2D t2dFrame, Texture2D t2dBtnAdd, Texture2D t2dBtnSub, SpriteFont font)
            : base(t2dFrame)
        {
            Initialize(font, t2dBtnAdd, t2dBtnSub);
        }

        public XUINumericUpDown(Texture2D t2dFrame, Texture2D t2dBtnAdd, Texture2D t2dBtnSub, SpriteFont font, Vector2 position)
            : base(t2dFrame, position)
        {
            Initialize(font, t2dBtnAdd, t2dBtnSub);
        }

        #endregion

        #region Method Region

        /// <summary>
        /// The font and buttons must exist before anything is measured or laid out, because
        /// MeasureString and the Style setter use them.
        /// </summary>
        private void Initialize(SpriteFont font, Texture2D t2dBtnAdd, Texture2D t2dBtnSub)
        {
            this.font = font;
            this.btnAdd = new XUIButton(t2dBtnAdd);
            this.btnSub = new XUIButton(t2dBtnSub);

            // Defaults: range 0 to 100, step 1, value 0.
            currentValue = 0;
            minValue = 0;
            maxValue = 100;
            stepValue = 1;

            textPoint = new Vector2(font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).X, 0);
            FitTextSize();

            // Clicks come back to AddValue and SubValue, which step the value and redo the layout.
            btnAdd.OnClick += new EventHandler(AddValue);
            btnSub.OnClick += new EventHandler(SubValue);

            visualEffect = VisualEffect.Normal;

            // Setting Style1 through the property runs FitTextSize again and places the buttons on
            // the frame's right edge.
            Style = NumericUpDownStyle.Style1;

            // The buttons are taken out of XUIManager; Update and Draw here call them directly.
            XUIManager.Remove(btnAdd);
            XUIManager.Remove(btnSub);
        }

        /// <summary>
        /// Same steps as the overload above, with the font and textures loaded from content paths.
        /// </summary>
        private void Initialize(String fontPath, String btnAddPath, String btnSubPath)
        {
            font = XUIHelper.LoadFont(fontPath);
            btnAdd = new XUIButton(XUIHelper.LoadTexture(btnAddPath));
            btnSub = new XUIButton(XUIHelper.LoadTexture(btnSubPath));

            currentValue = 0;
            minValue = 0;
            maxValue = 100;
            stepValue = 1;

            textPoint = new Vector2(font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).X, 0);
            FitTextSize();

            btnAdd.OnClick += new EventHandler(AddValue);
            btnSub.OnClick += new EventHandler(SubValue);

            visualEffect = VisualEffect.Normal;

            Style = NumericUpDownStyle.Style1;

            XUIManager.Remove(btnAdd);
            XUIManager.Remove(btnSub);
        }

        /// <summary>
        /// Recomputes the Style1 layout: text area, padding, text scale, centred text position and
        /// button positions. The scale restarts at 1 on each call, so it can grow back when the
        /// value gets shorter.
        /// </summary>
        public void FitTextSize()
        {
            textScale = 1;

            // Without a destination rectangle the area is the frame texture at Position, scaled by
            // scaleX and scaleY; otherwise it is the destination rectangle with its size scaled
            // the same way.
            if (destinationRectangle.IsEmpty)
                area = new Rectangle((int)position.X, (int)position.Y, (int)(texture.Width * scaleX), (int)(texture.Height * scaleY));
            else
                area = new Rectangle(destinationRectangle.X, destinationRectangle.Y, (int)(destinationRectangle.Width * scaleX), (int)(destinationRectangle.Height * scaleY));
            padding = area.Width * 0.1f;

            // Only the bare value is measured, which matches what Draw shows in Style1.
            float stringWidth = font.MeasureString(currentValue.ToString()).X;
            float stringHeight = font.MeasureString(currentValue.ToString()).Y;

            // Shrinks the text in 0.01 steps until it fits the area with padding on every side.
            // Padding is always 10% of the area width, and it is applied to the height as well
            // where the area is tall enough for it. Example: an area 200 wide gives padding 20, so
            // the text may be at most 160 wide. A string 200 wide then ends near scale 0.80.
            float paddingY = 2 * padding < area.Height ? padding : 0;
            while (stringWidth * textScale + 2 * padding > area.Width || stringHeight * textScale + 2 * paddingY > area.Height)
            {
                textScale -= 0.01f;
            }

            // Centres the scaled text in the area: an area at X 0 that is 200 wide, with text 160
            // wide after scaling, gives X = 20.
            textPosition.X = area.X + (area.Width - (stringWidth * textScale)) / 2;
            textPosition.Y = area.Y + (area.Height - (stringHeight * textScale)) / 2;

            // The add button sits against the frame's right edge at its top and the sub button at
            // its bottom. The unscaled texture size is used here, unlike the area.
            btnAdd.Position = new Vector2(Position.X + texture.Width, Position.Y);
            btnSub.Position = new Vector2(Position.X + texture.Width, Position.Y + texture.Height - btnSub.Height);
        }

        private void AddValue(Object sender, EventArgs args)
        {
            // Rounding to two decimals removes binary drift, so 0.2 + 0.1 becomes 0.3 instead of
            // 0.30000000000000004. The clamp then holds the max: 99.5 + 1 gives 100.5, which is
            // set to 100.
            currentValue = Math.Round(currentValue + stepValue, 2);
            if (currentValue >= maxValue) currentValue = maxValue;

            // A relayout is needed because the text width changes with the number of digits. The
            // else branch repeats the Style2 layout but leaves the sub button where it is, since
            // only the text and the add button depend on the value.
            if (style == NumericUpDownStyle.Style1)
                FitTextSize();
            else
            {
                textPoint = new Vector2(font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).X, 0);
                btnAdd.Position = new Vector2(position.X + textPoint.X + btnSub.Width + offset.X * 2, position.Y + offset.Y);
                textPosition = new Vector2(position.X + btnSub.Width + offset.X, position.Y + (btnSub.Height - font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).Y) + offset.Y);
            }
        }

        private void SubValue(Object sender, EventArgs args)
        {
            // Mirrors AddValue: 0.5 - 1 gives -0.5, which is clamped up to a min of 0.
            currentValue = Math.Round(currentValue - stepValue, 2);
            if (currentValue <= minValue) currentValue = minValue;

            if (style == NumericUpDownStyle.Style1)
                FitTextSize();
            else
            {
                textPoint = new Vector2(font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).X, 0);
                btnAdd.Position = new Vector2(position.X + textPoint.X + btnSub.Width + offset.X * 2, position.Y + offset.Y);
                textPosition = new Vector2(position.X + btnSub.Width + offset.X, position.Y + (btnSub.Height - font.MeasureString(currentValue.ToString() + " / " + maxValue.ToString()).Y) + offset.Y);
            }
        }

        protected override void UpdateVisualEffect()
        {
        }

        public override void Update()
        {
            // Nothing runs while disabled. The buttons update first, so a click changes the value
            // and layout before the drag handling reads textPosition this frame.
            if (enabled)
            {
                btnAdd.Update();
                btnSub.Update();

                UpdateVisualEffect();
                UpdateDrag();
            }
        }

        protected override void UpdateDrag()
        {
            // Only the first touch is read. Pressed over the text or either button starts a drag
            // and stores the touch's offset from Position. Moved keeps that offset, so the control
            // does not jump under the finger, and Released ends the drag.
            if (isUseDrag)
            {
                if (TouchManager.TouchCollection.Count > 0)
                {
                    if (TouchManager.TouchCollection[0].State == TouchLocationState.Released)
                    {
                        isDragging = false;
                    }
                    else
                        if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed)
                        {
                            // The hit test measures "value / max" at textPosition in both styles.
                            if (TouchManager.IsTouchOver(font, currentValue.ToString() + " / " + maxValue.ToString(), textPosition) ||
                                TouchManager.IsTouchOver(btnAdd) ||
                                TouchManager.IsTouchOver(btnSub))
                            {
                                isDragging = true;
                                dragX = TouchManager.TouchCollection[0].Position.X - position.X;
                                dragY = TouchManager.TouchCollection[0].Position.Y - position.Y;
                            }
                        }
                        else
                            if (TouchManager.TouchCollection[0].State == TouchLocationState.Moved)
                            {
                                if (isDragging)
                                {
                                    // Position, both buttons and the value text are moved together
                                    // here, laid out in the control's style.
                                    Position = new Vector2(TouchManager.TouchCollection[0].Position.X - dragX, TouchManager.TouchCollection[0].Position.Y - dragY);
                                }
                            }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Drawn in call order: background, frame through base.Draw, buttons, then text.
            // Positions and scales are multiplied by XUIManager.SCREEN_RATIO.
            if (visible)
            {
                if (t2dBackground != null)
                {
                    // With no destination rectangle the background is drawn at Position with the
                    // control's scale; otherwise it is stretched to the destination rectangle,
                    // scaled to the screen.
                    if (destinationRectangle.IsEmpty)
                        spriteBatch.Draw(t2dBackground, position * XUIManager.SCREEN_RATIO, null, color, MathHelper.ToRadians(angle), origin, new Vector2(scaleX, scaleY) * XUIManager.SCREEN_RATIO, spriteEffects, layerDepth);
                    else
                        spriteBatch.Draw(t2dBackground, new Rectangle((int)(destinationRectangle.X * XUIManager.SCREEN_RATIO.X), (int)(destinationRectangle.Y * XUIManager.SCREEN_RATIO.Y), (int)(destinationRectangle.Width * XUIManager.SCREEN_RATIO.X), (int)(destinationRectangle.Height * XUIManager.SCREEN_RATIO.Y)), null, color, MathHelper.ToRadians(angle), origin, spriteEffects, layerDepth);
                }

                if (texture != null)
                {
                    base.Draw(spriteBatch);
                }

                btnAdd.Draw(spriteBatch);
                btnSub.Draw(spriteBatch);

                // Style1 draws just the number around the control's origin; Style2 draws "value /
                // max" from a zero origin, matching the width its layout measured.
                if (style == NumericUpDownStyle.Style1)
                    spriteBatch.DrawString(font, currentValue.ToString(), textPosition * XUIManager.SCREEN_RATIO, Color.White, MathHelper.ToRadians(angle), origin, new Vector2(textScale, textScale) * XUIManager.SCREEN_RATIO, spriteEffects, layerDepth);
                else
                    spriteBatch.DrawString(font, currentValue.ToString() + " / " + maxValue.ToString(), textPosition * XUIManager.SCREEN_RATIO, Color.White, MathHelper.ToRadians(angle), Vector2.Zero, new Vector2(textScale, textScale) * XUIManager.SCREEN_RATIO, spriteEffects, layerDepth);
            }
        }

        #endregion
    }
}
