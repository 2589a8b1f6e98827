/*
 * Shows a list of strings over a background texture and tracks one selected row from touch or
 * mouse input. AddItem and RemoveItem keep listText, count and listItemBounds in step: each change
 * clears the row rectangles and rebuilds one for each visible row, up to showedItemCount. Update
 * passes the pointer position to CheckSelected, which picks the first row whose bottom edge lies
 * below the pointer inside Bound. Draw writes the visible rows and then draws a highlight texture,
 * created on first use, over the selected row's rectangle.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Input;

namespace XUILibrary
{
    /// <summary>
    /// ListBox
    /// </summary>
    public class XUIListBox : XUIBase
    {
        Game game;
        SpriteFont font;
        List<string> listText;
        List<Rectangle> listItemBounds;
        /// <summary>
        /// Added to a row number to find its item in listText; nothing here changes it, so row i
        /// shows item i.
        /// </summary>
        int index = 0;
        /// <summary>
        /// Cached listText.Count, refreshed by AddItem and RemoveItem and read by the bound
        /// building and Draw.
        /// </summary>
        int count;
        /// <summary>
        /// Rows that fit in the box; stays 0 until the first item is added, so until then no row
        /// can be hit or bounded.
        /// </summary>
        int showedItemCount;
        int selectedIndex = 0;
        string selectedItem = "";
        /// <summary>
        /// Created by the first Draw that has items, sized to the first row's rectangle.
        /// </summary>
        Texture2D t2dSelectedArea;
        Vector2 offset;
        Color selectedAreaColor;
        Rectangle bound;

        /// <summary>
        /// Selected item's index 
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            // Also copies the item at index + value into selectedItem, so value must name an
            // existing item or the list indexer throws.
            set { selectedIndex = value; selectedItem = listText[index + value]; }
        }

        /// <summary>
        /// Selected item
        /// </summary>
        public string SelectedItem
        {
            get { return selectedItem; }
            // Changes only the text; selectedIndex, and so the highlighted row, stays as it was.
            set { selectedItem = value; }
        }

        public float CharacterHeight
        {
            get
            {
                // Measures the first item, so it needs both a font and at least one item; an empty
                // list throws.
                if (font != null && listText.Count > 0)
                {
                    return font.MeasureString(listText[0]).Y;
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// The rectangle of list box.
        /// </summary>
        public Rectangle Bound
        {
            get
            {
                // Without a destination rectangle the bound is the texture size times the scale at
                // Position; otherwise the destination rectangle's size is scaled again, e.g. a
                // destination 200 wide at scaleX 1.5 gives 300.
                if (destinationRectangle.IsEmpty)
                {
                    bound = new Rectangle((int)Position.X, (int)Position.Y, (int)(texture.Width * scaleX), (int)(texture.Height * scaleY));
                }
                else
                {
                    bound = destinationRectangle;
                    bound.Width = (int)(bound.Width * scaleX);
                    bound.Height = (int)(bound.Height * scaleY);
                }
                return bound;
            }
        }

        /// <summary>
        /// Color of background of selected area
        /// </summary>
        public Color SelectedAreaColor
        {
            get { return selectedAreaColor; }
            set { selectedAreaColor = value; }
        }

        /// <summary>
        /// Number of items in the listbox.
        /// </summary>
        public int Count
        {
            // Reads the list directly; after AddItem or RemoveItem this equals the count field.
            get { return listText.Count; }
        }

        public SpriteFont Font
        {
            get { return font; }
        }

        public Vector2 Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// Creates a instance of XUIListBox.
        /// </summary>
        /// <param name="game">Game</param>
        /// <param name="t2dBackground">Background of box</param>
        /// <param name="font">Font of text displayed box</param>
        public XUIListBox(Game game, Texture2D t2dBackground, SpriteFont font)
            : base(t2dBackground)
        {
            Initialize(game);
            this.font = font;
        }

        /// <summary>
        /// Creates a instance of XUIListBox.
        /// </summary>
        /// <param name="game">Game</param>
        /// <param name="t2dBackground">Background of box</param>
        /// <param name="font">Font of text displayed box</param>
        /// <param name="position">Position of box</param>
        public XUIListBox(Game game, Texture2D t2dBackground, SpriteFont font, Vector2 position)
            : base(t2dBackground, position)
        {
            Initialize(game);
            this.font = font;
        }

        /// <summary>
        /// Creates a instance of XUIListBox.
        /// </summary>
        /// <param name="game">Game</param>
        /// <param name="backgroundPath">Background path of box</param>
        /// <param name="fontPath">Font path of text displayed box</param>
        public XUIListBox(Game game, string backgroundPath, string fontPath)
            : base(backgroundPath)
        {
            Initialize(game);
            font = XUIHelper.LoadFont(fontPath);
        }

        /// <summary>
        /// Creates a instance of XUIListBox.
        /// </summary>
        /// <param name="game">Game</param>
        /// <param name="backgroundPath">Background path of box</param>
        /// <param name="fontPath">Font path of text displayed box</param>
        /// <param name="position">Position of box</param>
        public XUIListBox(Game game, string backgroundPath, string fontPath, Vector2 position)
            : base(backgroundPath, position)
        {
            Initialize(game);
            font = XUIHelper.LoadFont(fontPath);
        }
                
        void Initialize(Game game)
        {
            this.game = game;
            listItemBounds = new List<Rectangle>();
            listText = new List<string>();
            // Rows are drawn 20 right and 4 down from position; the row rectangles use only the
            // vertical part.
            offset = new Vector2(20, 4);
            selectedAreaColor = new Color(100, 100, 100);
        }



        public override void Update()
        {
            if (enabled)
            {
                // The first touch's position is checked on every frame it exists; CheckSelected
                // only selects on its Pressed state.
                if (XUIManager.InputMode == InputMode.Touch)
                    if (TouchManager.TouchCollection.Count > 0)
                        CheckSelected(TouchManager.TouchCollection[0].Position);

                if (XUIManager.InputMode == InputMode.Mouse)
                {
                    // Mouse position is checked every frame, pressed or not; CheckSelected only
                    // selects on a left press.
                    CheckSelected(MouseManager.Position);
                }
            }
        }

        protected override void UpdateVisualEffect()
        {
        }

        /// <summary>
        /// Rows are tried in order and the first whose bottom edge is below the pointer wins.
        /// Example: Position.Y 100, offset.Y 4, LineSpacing 30, character height 28 put row 0 at
        /// 104 with bottom 132 and row 1 at 134 with bottom 162, so a pointer at Y 140 falls to row
        /// 1. The return ends the loop on a hit even without a press.
        /// </summary>
        void CheckSelected(Vector2 touchPosition)
        {
            for (int i = 0; i < showedItemCount; i++)
            {
                try
                {
                    if (Bound.Contains((int)touchPosition.X, (int)touchPosition.Y)
                        && touchPosition.Y < listItemBounds[i].Y + CharacterHeight)
                    {
                        if (XUIManager.InputMode == InputMode.Mouse)
                        {
                            if (MouseManager.IsMouseLeftPress())
                            {
                                selectedIndex = i;
                                selectedItem = listText[index + i];
                            }
                        }
                        else if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed)
                        {
                            selectedIndex = i;
                            selectedItem = listText[index + i];
                        }
                        return;
                    }
                }
                catch (ArgumentException e)
                {
                    e.Message.ToString();
                }
            }
        }

        /// <summary>
        /// Appends one rectangle per row, up to whichever is smaller of count and showedItemCount,
        /// so callers clear listItemBounds first. Rows are spaced by LineSpacing but take the first
        /// item's measured height.
        /// </summary>
        void GetlistTextItemBound(List<string> listText)
        {
            if (listText.Count > 0)
            {
                Rectangle rectangle;
                int boundCount = count < showedItemCount ? count : showedItemCount;
                for (int i = 0; i < boundCount; i++)
                {
                    if (destinationRectangle.IsEmpty)
                    {
                        // Without a destination rectangle the row uses the unscaled texture width.
                        rectangle = new Rectangle((int)Position.X, (int)(Position.Y + offset.Y) + font.LineSpacing * i, texture.Width, (int)CharacterHeight);
                    }
                    else
                    {
                        rectangle = new Rectangle(destinationRectangle.X, destinationRectangle.Y + (int)offset.Y + font.LineSpacing * i, destinationRectangle.Width, (int)CharacterHeight);

                    }
                    listItemBounds.Add(rectangle);
                }
            }
        }

        protected override void UpdateDrag()
        {
        }

        /// <summary>
        /// Add an item to the listbox.
        /// </summary>
        /// <param name="name">Name are displayed listbox.</param>
        public void AddItem(string name)
        {
            listText.Add(name);
            count = listText.Count;
            // The visible-row count is set only when the list goes to one item, from the unscaled
            // texture height and that item's height: a texture 200 high with items 28 high gives 7
            // rows.
            if (listText.Count == 1)
            {
                showedItemCount = (int)(texture.Height /CharacterHeight);
            }
            listItemBounds.Clear();
            GetlistTextItemBound(listText);
        }

        /// <summary>
        /// Remove an item from the listbox.
        /// </summary>
        /// <param name="name">The name to remove.</param>
        public void RemoveItem(string name)
        {
            // Removes only the first equal item; an absent name leaves the list as it was, but the
            // bounds are still rebuilt.
            listText.Remove(name);
            count = listText.Count;
            listItemBounds.Clear();
            GetlistTextItemBound(listText);
            // A selection past the last row left moves onto it, as Draw marks the selected row.
            if (selectedIndex >= count)
            {
                selectedIndex = Math.Max(count - 1, 0);
                selectedItem = count > 0 ? listText[index + selectedIndex] : "";
            }
        }

        /// <summary>
        /// Fills a texture the size of the given rectangle with one color; Draw stretches it over
        /// the selected row and tints it with selectedAreaColor.
        /// </summary>
        void CreateSelectedArea(Game game, Rectangle rectangle)
        {
            t2dSelectedArea = new Texture2D(game.GraphicsDevice, rectangle.Width, rectangle.Height, false, SurfaceFormat.Color);

            Color[] data = new Color[t2dSelectedArea.Width * t2dSelectedArea.Height];

            for (int y = 0; y < t2dSelectedArea.Height; y++)
                for (int x = 0; x < t2dSelectedArea.Width; x++)
                    data[x + y * t2dSelectedArea.Width] = new Color(new Vector4(125, 125, 125, 0.5f));

            t2dSelectedArea.SetData<Color>(data);
        }
        
        /// <summary>
        /// Display the list and selected item.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                base.Draw(spriteBatch);
                // An empty list draws only the background, which also keeps the highlight from
                // indexing an empty bounds list.
                if (count > 0)
                {
                    if (count <= showedItemCount)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            spriteBatch.DrawString(font, listText[i], (position + new Vector2(offset.X, offset.Y + (font.LineSpacing) * i)) * XUIManager.SCREEN_RATIO, Color.White);

                        }
                    }
                    else
                    {
                        // With more items than rows, only showedItemCount items starting at index
                        // are written.
                        for (int i = 0; i < showedItemCount; i++)
                        {
                            spriteBatch.DrawString(font, listText[i + index], (position + new Vector2(offset.X, offset.Y + (font.LineSpacing) * i)) * XUIManager.SCREEN_RATIO, Color.White);
                        }
                    }
                    // Made once from the first row; later changes to the rows keep this texture,
                    // and Draw stretches it to the row it covers.
                    if (t2dSelectedArea == null)
                    {
                        CreateSelectedArea(game, listItemBounds[0]);
                    }

                    // The highlight rectangle is multiplied by SCREEN_RATIO like the text, so both
                    // line up at any screen size.
                    spriteBatch.Draw(t2dSelectedArea, new Rectangle((int)(listItemBounds[selectedIndex].X * XUIManager.SCREEN_RATIO.X), (int)(listItemBounds[selectedIndex].Y * XUIManager.SCREEN_RATIO.Y), (int)(listItemBounds[selectedIndex].Width * XUIManager.SCREEN_RATIO.X), (int)(listItemBounds[selectedIndex].Height * XUIManager.SCREEN_RATIO.Y)), null, selectedAreaColor, MathHelper.ToRadians(angle), Vector2.Zero, spriteEffects, layerDepth);
                }
            }
        }
    }
}
