using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace XUILibrary
{
    /// <summary>
    /// ComboBox
    /// </summary>
    public class XUIComboBox : XUIBase, IXUIText
    {
        #region Field
        XUIButton btnDown; // button for changing the state of a listbox is shown.
        List<string> listText; //a list of items
        int selectedIndex; // selected item's index.

        List<Rectangle> listItemBounds;

        int count; // number of item
        int showedItemCount; // The number of print items.

        Rectangle area; //The list of area is displayed 
        Texture2D t2dBox; //Texture of list is displayed.
        bool isShowSelectedItem; // Is there to display a list of items?
        Vector2 offset; // text offset value
        SpriteFont font;

        Game game; // Game

        Color itemColor;
        #endregion

        #region Properties

        /// <summary>
        /// Offset of text
        /// </summary>
        public Vector2 Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// Character height
        /// </summary>
        public float CharacterHeight
        {
            get
            {
                if (font != null)
                {
                    // With no item to measure, a line of the font is as high.
                    return listText.Count > 0 ? font.MeasureString(listText[0]).Y : font.LineSpacing;
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Font
        /// </summary>
        public SpriteFont Font
        {
            get { return font; }
            set
            {
                font = value;
                FitTextSize();
            }
        }

        /// <summary>
        /// Text color
        /// </summary>
        public Color TextColor
        {
            get { return itemColor; }
            set { itemColor = value; }
        }

        /// <summary>
        /// Change width of box
        /// </summary>
        public override float ScaleX
        {
            get { return scaleX; }
            set
            {
                base.ScaleX = value;
                btnDown.ScaleX = value;
                UpdateArea();
            }
        }
        /// <summary>
        /// Change height of box
        /// </summary>
        public override float ScaleY
        {
            get { return scaleY; }
            set
            {
                base.ScaleY = value;
                btnDown.ScaleY = value;
                UpdateArea();
            }
        }
        /// <summary>
        /// Change size
        /// </summary>
        public override Vector2 Scale
        {
            get { return new Vector2(scaleX, scaleY); }
            set
            {
                // Only value.X is used, so scaling stays uniform. The button is then placed 2 in
                // from the right edge and 6 up from the bottom, both scaled.
                scaleX = scaleY = value.X;
                btnDown.Scale = value;
                btnDown.X = position.X + (texture.Width - btnDown.Width - 2) * scaleX;
                btnDown.Y = position.Y + (texture.Height - btnDown.Height - 6) * scaleY;
                UpdateArea();
            }
        }
        /// <summary>
        /// Selected item
        /// </summary>
        public string Text
        {
            get { return selectedItem; }
            set { selectedItem = value; }
        }

        public Vector2 TextPosition
        {
            // Centres a line vertically: half the scaled background height less half the line
            // spacing. Example: height 60, scaleY 1 and LineSpacing 20 give 20 below the top.
            // Integer division on texture.Height and LineSpacing drops odd halves.
            get { return position + new Vector2(offset.X * scaleX, (texture.Height) / 2 * scaleY - font.LineSpacing / 2); }
        }

        float textScale;

        public float TextScale
        {
            get { return textScale; }
            set { textScale = value; }
        }

        float padding;
        Rectangle textArea; // the box the selected text is fitted into
        public float Padding
        {
            get { return padding; }
        }

        public Rectangle TextArea
        {
            get
            {
                return textArea;
            }
        }
        #endregion

        int index = 0;
        string selectedItem = String.Empty;

        Rectangle itemBound;

        /// <summary>
        /// Creates a instance of XUIComboBox.
        /// </summary>
        /// <param name="game">Game</param>
        /// <param name="t2dBackground">Background of box</param>
        /// <param name="t2dBtnDown">Button texture</param>
        /// <param name="t2dBox">Item's background</param>
        /// <param name="font">Font</param>
        public XUIComboBox(Game game, Texture2D t2dBackground, Texture2D t2dBtnDown, Texture2D t2dBox, SpriteFont font)
            : base(t2dBackground)
        {
            Initialize(game, font, t2dBtnDown, t2dBox);
        }

        /// <summary>
        /// Creates a instance of XUIComboBox.
        /// </summary>
        /// <param name="game">Game</param>
        /// <param name="t2dBackground">Background of box</param>
        /// <param name="t2dBtnDown">Button texture</param>
        /// <param name="t2dBox">Item's background</param>
        /// <param name="font">Font</param>
        /// <param name="position">Position</param>
        public XUIComboBox(Game game, Texture2D t2dBackground, Texture2D t2dBtnDown, Texture2D t2dBox, SpriteFont font, Vector2 position)
            : base(t2dBackground, position)
        {
            Initialize(game, font, t2dBtnDown, t2dBox);
        }

        /// <summary>
        /// Creates a instance of XUIComboBox.
        /// </summary>
        /// <param name="game">Game</param>
        /// <param name="backgroundPath">Background path of box</param>
        /// <param name="btnDownPath">Button path</param>
        /// <param name="boxPath">Item background path</param>
        /// <param name="fontPath">Font path</param>
        public XUIComboBox(Game game, string backgroundPath, string btnDownPath, string boxPath, string fontPath)
            : base(backgroundPath)
        {
            Initialize(game, fontPath, btnDownPath, boxPath);
        }

        /// <summary>
        /// Creates a instance of XUIComboBox.
        /// </summary>
        /// <param name="game">Game</param>
        /// <param name="backgroundPath">Background path of box</param>
        /// <param name="btnDownPath">Button path</param>
        /// <param name="boxPath">Item background path</param>
        /// <param name="fontPath">Font path</param>
        /// <param name="position">Position</param>
        public XUIComboBox(Game game, string backgroundPath, string btnDownPath, string boxPath, string fontPath, Vector2 position)
            : base(backgroundPath, position)
        {
            Initialize(game, fontPath, btnDownPath, boxPath);
        }

        /// <summary>
        /// This texture overload makes item text white, while the path overload makes it black.
        /// </summary>
        void Initialize(Game game, SpriteFont font, Texture2D t2dBtnDown, Texture2D t2dBox)
        {
            this.game = game;
            // The button starts flush with the background's top-right corner. When the background
            // is taller, the button moves down by half the height difference and left by a quarter
            // of it. Example: height 60 and a button 40 high move it 10 down and 5 left.
            btnDown = new XUIButton(t2dBtnDown, new Vector2(position.X + texture.Width - t2dBtnDown.Width, position.Y));
            if (Height > btnDown.Height)
            {
                btnDown.Y = btnDown.Y + (Height - btnDown.Height) / 2;
                btnDown.X = btnDown.X - (Height - btnDown.Height) / 4;
            }
            listText = new List<string>();
            // X indents the text. Y is where the first list row starts below the control's top,
            // scaled by scaleY.
            offset = new Vector2(10, 50);

            this.font = font;
            listItemBounds = new List<Rectangle>();
            visualEffect = VisualEffect.Normal;
            this.t2dBox = t2dBox;
            itemColor = Color.White;
            // With the button out of XUIManager, this control calls its Update and Draw itself.
            XUIManager.Remove(btnDown);
        }

        void Initialize(Game game, string fontPath, string btnDownPath, string boxPath)
        {
            this.game = game;
            btnDown = new XUIButton(XUIHelper.LoadTexture(btnDownPath), new Vector2(position.X + texture.Width - XUIHelper.LoadTexture(btnDownPath).Width, position.Y));
            if (Height > btnDown.Height)
            {
                btnDown.Y = btnDown.Y + (Height - btnDown.Height) / 2;
                btnDown.X = btnDown.X - (Height - btnDown.Height) / 4;
            }
            listText = new List<string>();
            offset = new Vector2(10, 50);
            
            font = XUIHelper.LoadFont(fontPath);
            listItemBounds = new List<Rectangle>();
            visualEffect = VisualEffect.Normal;
            t2dBox = XUIHelper.LoadTexture(boxPath);
            itemColor = Color.Black;
            XUIManager.Remove(btnDown);
        }

        public override void Update()
        {
            if (enabled)
            {
                // While the list is open, a touch or a held left button is tested against the rows
                // before the open state is toggled below.
                if (isShowSelectedItem)
                {
                    // Keeps the list width matched to the destination rectangle, already scaled,
                    // every frame.
                    if (!destinationRectangle.IsEmpty)
                        area.Width = destinationRectangle.Width;

                    if (XUIManager.InputMode == InputMode.Touch)
                    {
                        if (TouchManager.TouchCollection.Count > 0)
                            CheckSlectedItem(TouchManager.TouchCollection[0].Position);
                    }
                    else if (XUIManager.InputMode == InputMode.Mouse)
                    {
                        if (MouseManager.IsMouseLeftDown())
                        {
                            CheckSlectedItem(MouseManager.Position);
                        }
                    }
                }

                if (XUIManager.InputMode == InputMode.Touch)
                {
                    // Only the Pressed frame toggles, so holding a finger on the button does not
                    // flip the list each frame. A new touch anywhere else closes the list. With
                    // the mouse, only a press on the button toggles.
                    if (TouchManager.TouchCollection.Count > 0 && TouchManager.TouchCollection[0].State == TouchLocationState.Pressed)
                    {
                        if (TouchManager.IsTouchOver(btnDown))
                            isShowSelectedItem = !isShowSelectedItem;
                        else
                            isShowSelectedItem = false;
                    }
                }
                else if (XUIManager.InputMode == InputMode.Mouse)
                {
                    if (MouseManager.IsMouseLeftPress())
                    {
                        if (MouseManager.IsMouseOver(btnDown))
                            isShowSelectedItem = !isShowSelectedItem;
                    }
                }

                UpdateVisualEffect();
                UpdateDrag();

                // Runs after UpdateDrag so the button acts at its moved position.
                btnDown.Update();
            }
        }

        public void FitTextSize()
        {
            textScale = 1;
            if (destinationRectangle.IsEmpty)
                textArea = new Rectangle((int)position.X, (int)position.Y, (int)(texture.Width * scaleX), (int)(texture.Height * scaleY));
            else
                textArea = destinationRectangle;

            padding = textArea.Width * 0.1f;
            float width = font.MeasureString(selectedItem).X;
            float height = font.MeasureString(selectedItem).Y;
            // The padding is kept at the sides only: it is a tenth of the width, which for a wide box
            // is more than its height.
            while (width * textScale + 2 * padding > textArea.Width || height * textScale > textArea.Height)
                textScale -= 0.01f;
        }

        protected override void UpdateDrag()
        {
            if (isUseDrag)
            {
                base.UpdateDrag();
                if (isDragging)
                {
                    // While dragging, the button, list area and row bounds follow the control. The
                    // button stays 2 in from the right edge and about centred vertically, and the
                    // list area starts just below the background.
                    btnDown.Position = Position + new Vector2((texture.Width - btnDown.Width - 2) * scaleX, (texture.Height / 2 - btnDown.Height / 2 - 1) * scaleY);
                    area.X = (int)Position.X;
                    area.Y = (int)Position.Y + (int)(texture.Height * scaleY);

                    for (int i = 0; i < listItemBounds.Count; i++)
                    {
                        // Same row formula as GetlistTextItemBound, so hit tests stay aligned
                        // after a drag.
                        listItemBounds[i] = new Rectangle((int)Position.X, (int)Position.Y + (int)(offset.Y * scaleY + font.LineSpacing * i * scaleY), listItemBounds[i].Width, listItemBounds[i].Height);
                    }
                }
            }
        }
        /// <summary>
        /// Same row test as the list box, but limited to the list area and using the scaled row
        /// height. Picking a row also closes the list. selectedIndex is the row on screen, and the
        /// item is read at index + i. Rows with no bound throw ArgumentOutOfRangeException, an
        /// ArgumentException, and are skipped.
        /// </summary>
        void CheckSlectedItem(Vector2 touchPosition)
        {
            for (int i = 0; i < showedItemCount; i++)
            {
                try
                {
                    if (area.Contains((int)touchPosition.X, (int)touchPosition.Y)
                        && touchPosition.Y < listItemBounds[i].Y + CharacterHeight * scaleY)
                    {
                        selectedIndex = i;
                        selectedItem = listText[index + i];
                        isShowSelectedItem = false;
                        return;
                    }
                }
                catch (ArgumentException e)
                {
                    e.Message.ToString();
                }
            }
        }

        protected override void UpdateVisualEffect()
        {
        }

        /// <summary>
        /// Add an item to the combobox.
        /// </summary>
        /// <param name="name">Name are displayed combobox.</param>
        public void AddItem(string name)
        {
            listText.Add(name);
            count = listText.Count;
            UpdateArea();
        }

        /// <summary>
        /// The list opens directly below the background. Its height is 20 plus the truncated
        /// character height per item, all times scaleY. Example: 3 items with characters 24.6 high
        /// at scale 1 give 20 + 3 × 24 = 92, and 92 / 24.6 gives 3 visible rows. An empty list
        /// is 20 high.
        /// </summary>
        void UpdateArea()
        {
            area = new Rectangle((int)position.X, (int)(position.Y + texture.Height * scaleY),
                    (int)(texture.Width * scaleX), (int)((20 + listText.Count * (int)CharacterHeight) * scaleY));
            if (!destinationRectangle.IsEmpty)
                area.Width = destinationRectangle.Width;

            showedItemCount = (int)(area.Height / (CharacterHeight * scaleY));
            listItemBounds.Clear();
            GetlistTextItemBound(listText);
        }

        /// <summary>
        /// Remove an item from the combobox.
        /// </summary>
        /// <param name="name">The name to remove.</param>
        public void RemoveItem(string name)
        {
            listText.Remove(name);
            count = listText.Count;
            UpdateArea();
        }

        void GetlistTextItemBound(List<string> listText)
        {
            if (listText.Count > 0)
            {
                // Bounds exist only for rows that hold an item.
                int boundCount = count < showedItemCount ? count : showedItemCount;
                for (int i = 0; i < boundCount; i++)
                {
                        // Row i starts offset.Y + LineSpacing × i below the control's top, scaled
                        // by scaleY. Example: Position.Y 100, offset.Y 50, LineSpacing 20 and
                        // scaleY 1 put row 1 at 170.
                        itemBound = new Rectangle((int)Position.X, (int)(Position.Y + offset.Y * scaleY + font.LineSpacing * i * scaleY),
                            (int)(texture.Width * scaleX),
                            (int)(CharacterHeight * scaleY));
                    listItemBounds.Add(itemBound);
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                base.Draw(spriteBatch);

                btnDown.Draw(spriteBatch);

                // Draw selected item
                spriteBatch.DrawString(font, selectedItem,
                                        (position + new Vector2(offset.X * scaleX, (texture.Height) / 2 * scaleY - font.LineSpacing / 2)) * XUIManager.SCREEN_RATIO,
                                        Color.White);

                // Display items
                if (isShowSelectedItem)
                {

                    // Draw background of items
                    spriteBatch.Draw(t2dBox,
                        new Rectangle((int)(area.X * XUIManager.SCREEN_RATIO.X),
                        (int)(area.Y * XUIManager.SCREEN_RATIO.Y),
                        (int)(area.Width * XUIManager.SCREEN_RATIO.X),
                        (int)(area.Height * XUIManager.SCREEN_RATIO.Y)),
                        null,
                        color,
                        MathHelper.ToRadians(angle),
                        Vector2.Zero, spriteEffects, layerDepth);

                    XUIHelper.DrawRectangle(new Rectangle((int)(area.X * XUIManager.SCREEN_RATIO.X),
                        (int)(area.Y * XUIManager.SCREEN_RATIO.Y),
                        (int)(area.Width * XUIManager.SCREEN_RATIO.X),
                        (int)(area.Height * XUIManager.SCREEN_RATIO.Y)), 10, Color.Red);
                    // Draw items
                    for (int i = 0; i < count; i++)
                    {
                        // Every item is drawn while the list is open, spaced by LineSpacing ×
                        // scaleY from offset.Y, matching the row bounds used for hit tests.
                        spriteBatch.DrawString(font, listText[i],
                            (position + new Vector2(offset.X * scaleX, (offset.Y + font.LineSpacing * i) * scaleY)) * XUIManager.SCREEN_RATIO, itemColor);
                    }
                }
                foreach (Rectangle r in listItemBounds)
                {
                    XUIHelper.DrawRectangle(r, 1, Color.Blue);
                }
            }
        }
    }
}
