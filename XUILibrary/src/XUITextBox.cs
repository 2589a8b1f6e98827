using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;

namespace XUILibrary
{
    /// <summary>
    /// Shows one line of text on a background, shrinking the text to fit inside a padded area, and
    /// opens the system keyboard when tapped so the user can replace it.
    /// </summary>
    public class XUITextBox : XUIBase
    {
        string text = "";
        string defalutText = "";
        string descriptionText = "";
        string titleText = "";
        Vector2 textPosition;
        Color textColor;
        SpriteFont font;
        int limitNumber = 10;
        int padding;
        bool isClick;
        Rectangle area;
        /// <summary>
        /// Applied only to keyboard input; a value set through Text is not cut to this length.
        /// </summary>
        public int LimitNumber
        {
            get { return limitNumber; }
            set { limitNumber = value; }
        }

        /// <summary>
        /// Text to display
        /// </summary>
        public string Text
        {
            get { return text; }
            set 
            {
                text = value;
                area = new Rectangle((int)position.X, (int)position.Y, (int)(texture.Width * scaleX), (int)(texture.Height * scaleY));
                // Padding is 5% of the box width and is applied on each side when fitting. The
                // area is rebuilt first so the fit uses the current position and scale.
                padding = (int)(area.Width * 0.05);
                FitMessage(font); 
            }
        }
        /// <summary>
        /// The text to display when there was no input.
        /// </summary>
        public string DefalutText
        {
            get { return defalutText; }
            set { defalutText = value; }
        }
        /// <summary>
        /// The title of the keyboard input.
        /// </summary>
        public string TitleText
        {
            get { return titleText; }
            set { titleText = value; }
        }
        /// <summary>
        /// The description of the keyboard input.
        /// </summary>
        public string DescriptionText
        {
            get { return descriptionText; }
            set { descriptionText = value; }
        }

        Vector2 textScale = Vector2.One;
        /// <summary>
        /// Zoom in or out
        /// </summary>
        public Vector2 Scale
        {
            get { return new Vector2(scaleX, scaleY); }
            set
            {
                scaleX = value.X;
                scaleY = value.Y;
                // Resetting textScale to the new scale gives FitMessage a fresh size to shrink
                // from.
                textScale = value;
                area = new Rectangle((int)position.X, (int)position.Y, (int)(texture.Width * scaleX),(int)(texture.Height * scaleY));
                padding = (int)(area.Width * 0.05);
                FitMessage(font);
            }
        }


        /// <summary>
        /// Creates a instance of XUITextbox
        /// </summary>
        /// <param name="t2dBackground">Background of box. You should load texture by using Content.Load method of XNA.</param>
        /// <param name="font">Font of message. You should load font by using Content.Load method of XNA.</param>
        public XUITextBox(Texture2D t2dBackground, SpriteFont font)
            : base(t2dBackground)
        {
            this.font = font;
            area = new Rectangle((int)position.X, (int)position.Y, (int)(t2dBackground.Width * scaleX), (int)(t2dBackground.Height * scaleY));
            padding = (int)(area.Width * 0.05);
            FitMessage(font);
            textColor = Color.Black;
            visualEffect = VisualEffect.Normal;
        }

        /// <summary>
        /// Creates a instance of XUITextbox
        /// </summary>
        /// <param name="t2dBackground">Background of box. You should load texture by using Content.Load method of XNA.</param>
        /// <param name="font">Font of message. You should load font by using Content.Load method of XNA.</param>
        /// <param name="position">Position of box'</param>
        public XUITextBox(Texture2D t2dBackground, SpriteFont font, Vector2 position)
            : this(t2dBackground, font)
        {
            this.position = position;
            Text = text; // rebuilds the area and the text position at this position
        }

        
        /// <summary>
        /// Creates a instance of XUITextbox
        /// </summary>
        /// <param name="backgroundPath">Background path of box</param>
        /// <param name="fontPath">Font path of message displayed box</param>
        public XUITextBox(string backgroundPath, string fontPath)
            : base(backgroundPath)
        {
            font = XUIHelper.LoadFont(fontPath);
            area = new Rectangle((int)position.X, (int)position.Y, (int)(XUIHelper.LoadTexture(backgroundPath).Width * scaleX), (int)(XUIHelper.LoadTexture(backgroundPath).Height * scaleY));
            padding = (int)(area.Width * 0.05);
            FitMessage(font);
            textColor = Color.Black;
            visualEffect = VisualEffect.Normal;
        }

        /// <summary>
        /// Creates a instance of XUITextbox
        /// </summary>
        /// <param name="backgroundPath">Background path of box</param>
        /// <param name="fontPath">Font path of message displayed box</param>
        /// <param name="position">Position of box'</param>
        public XUITextBox(string backgroundPath, string fontPath, Vector2 position)
            : this(backgroundPath, fontPath)
        {
            this.position = position;
            Text = text; // rebuilds the area and the text position at this position
        }


        /// <summary>
        /// Shrinks textScale in steps of 0.01 until the measured text plus padding on both sides
        /// fits the area. Example: an area 200 wide gives padding 10, so text 250 wide at scale 1
        /// stops near 0.72, since 250 × 0.72 + 20 = 200. The padding is kept above and below only
        /// where the area is tall enough for it. The scale only goes down here, so a shorter text
        /// keeps the smaller scale until Scale is set again.
        /// </summary>
        void FitMessage(SpriteFont font)
        {
            float width = font.MeasureString(text).X;
            float height = font.MeasureString(text).Y;
            int paddingY = 2 * padding < area.Height ? padding : 0;

            while (width * textScale.X + 2 * padding > area.Width || height * textScale.Y + (2 * paddingY) > area.Height)
            {
                textScale -= new Vector2(0.01f);
            }

            // The text starts at the area's left edge and is centred vertically using its scaled
            // height. Example: an area 60 high and text 30 high at scale 1 put the text 15 below
            // the top.
            textPosition.X = area.X;
            textPosition.Y = area.Y + (area.Height - height * textScale.Y) / 2;

        }

        /// <summary>
        /// Keyboard callback. A null result leaves the text unchanged. Longer input keeps only its
        /// first LimitNumber characters, so 14 characters with the default limit of 10 keep the
        /// first 10.
        /// </summary>
        private void UserSuppliedName(IAsyncResult result)
        {
            string inputText = Guide.EndShowKeyboardInput(result);
            if (inputText != null)
            {
                if (inputText.Length > limitNumber)
                {
                    inputText = inputText.Substring(0, limitNumber);
                }
                // The keyboard calls back on a thread of its own, so Draw waits for the new text to fit.
                lock (this)
                {
                    text = inputText;
                    area = new Rectangle((int)position.X, (int)position.Y, (int)(texture.Width * scaleX), (int)(texture.Height * scaleY));
                    padding = (int)(area.Width * 0.05);
                    FitMessage(font);
                }
            }
        }

        public override void Update()
        {
            if (enabled)
            {

                if (TouchManager.TouchCollection.Count > 0)
                {
                    // A touch must start over the box. isClick carries that across frames so the
                    // keyboard opens on the release that follows.
                    if (TouchManager.IsTouchOver(this) && TouchManager.TouchCollection[0].State == TouchLocationState.Pressed)
                    {
                        isClick = true;
                    }

                    if (isClick && TouchManager.TouchCollection[0].State == TouchLocationState.Released)
                    {
                        isClick = false;
                        Guide.BeginShowKeyboardInput(PlayerIndex.One, titleText, descriptionText, defalutText, new AsyncCallback(UserSuppliedName), null);
                    }
                }
                base.UpdateDrag();
                base.UpdateVisualEffect();
            }
        }

        /// <summary>
        /// Display a textbox.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                lock (this)
                {
                    // Area and text position are kept in design coordinates and scaled to the screen
                    // by SCREEN_RATIO only when drawn.
                    spriteBatch.Draw(texture, new Rectangle((int)(area.X * XUIManager.SCREEN_RATIO.X), (int)(area.Y * XUIManager.SCREEN_RATIO.Y), (int)(area.Width * XUIManager.SCREEN_RATIO.X), (int)(area.Height * XUIManager.SCREEN_RATIO.Y)), sourceRectangle, color, MathHelper.ToRadians(angle), Vector2.Zero, spriteEffects, layerDepth);
                    spriteBatch.DrawString(font, text, textPosition * XUIManager.SCREEN_RATIO, textColor, MathHelper.ToRadians(angle), Vector2.Zero, textScale, spriteEffects, layerDepth);
                }
            }
        }
    }
}
