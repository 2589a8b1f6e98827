/*
 * Groups child controls inside a textured panel that clips, moves and scales them together. AddUI
 * turns a child's position from panel-relative into absolute and sets its SourceRectangle so it is
 * cut at the panel's right and bottom edges; uiList and uiDragList stay index-aligned, one drag
 * offset per child. Update runs each child's Update and then the panel's drag. On a press, the
 * drag records the pointer's offset from the panel and from every child, and on a move it
 * re-places them all by those offsets. Draw stretches the panel texture to the panel size and then
 * draws the children in list order.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XUILibrary
{
    public class XUIPanel : XUIBase
    {
        /// <summary>
        /// 面板宽
        /// </summary>
        private int panelWidth;
        /// <summary>
        /// 面板高
        /// </summary>
        private int panelHeight;
        /// <summary>
        /// 面板容器
        /// </summary>
        List<XUIBase> uiList;
        /// <summary>
        /// UI拖拽
        /// </summary>
        List<Vector2> uiDragList;

        /// <summary>
        /// 获取或设置整个面板宽
        /// </summary>
        public int Width
        {
            // The getter returns the stored size times scaleX, and the setter also multiplies by
            // scaleX before storing, so with scaleX 2 setting 100 stores 200 and the getter then
            // returns 400. The destination rectangle is only widened, and only when the stored
            // width exceeds the texture width.
            get { return (int)(panelWidth * scaleX); }
            set
            {
                panelWidth = (int)(value * scaleX);
                if (panelWidth > texture.Width)
                    destinationRectangle.Width = panelWidth;
            }
        }
        /// <summary>
        /// 获取或设置掩藏高
        /// </summary>
        public int Height
        {
            // Same rule as Width, using scaleY and the texture height.
            get { return (int)(panelHeight * scaleY); }
            set
            {
                panelHeight = (int)(value * scaleY);
                if (panelHeight > texture.Height)
                    destinationRectangle.Height = panelHeight;
            }
        }
        /// <summary>
        /// 获取或设置XUIBase位置
        /// </summary>
        public new Vector2 Position
        {
            get { return position; }
            set
            {
                // The change in position is applied to every child below, e.g. moving the panel
                // from (10, 10) to (30, 20) shifts each child by (20, 10).
                Vector2 move = value - position;
                position = value;
                // Each child is moved by the change in the panel position, and its clip is
                // recomputed against the panel's right and bottom edges, at most its own size.
                foreach (XUIBase uiTemp in uiList)
                {
                    uiTemp.Position += move;
                    // The clip uses the unscaled panelWidth and panelHeight: with the panel at X
                    // 30 and width 200, a child at X 180 of width 100 gets a source width of
                    // min(100, 30 + 200 - 180) = 50.
                    uiTemp.SourceRectangle = new Rectangle(0, 0, Math.Min(uiTemp.Width, (int)position.X + panelWidth - (int)uiTemp.Position.X)
                        , Math.Min(uiTemp.Height, (int)position.Y + panelHeight - (int)uiTemp.Position.Y));
                }
            }
        }
        /// <summary>
        /// 获取XUIBase容器
        /// </summary>
        public List<XUIBase> UIList
        {
            get { return uiList; }
        }
        /// <summary>
        /// 获取XUIBase数量
        /// </summary>
        public int Count
        {
            get { return uiList.Count; }
        }
        /// <summary>
        /// 获取或设置横向缩放值
        /// </summary>
        public new float ScaleX
        {
            get { return scaleX; }
            set
            {
                scaleX = value;
                // Every child receives the panel's horizontal scale as it is, not multiplied by
                // its own.
                foreach (XUIBase uiTemp in uiList)
                {
                    uiTemp.ScaleX = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置纵向缩放值
        /// </summary>
        public new float ScaleY
        {
            get { return scaleY; }
            set
            {
                scaleY = value;
                foreach (XUIBase uiTemp in uiList)
                {
                    uiTemp.ScaleY = value;
                }
            }
        }
        /// <summary>
        /// 获取或设置缩放值
        /// </summary>
        public new Vector2 Scale
        {
            get { return new Vector2(scaleX, scaleY); }
            set
            {
                scaleX = value.X;
                scaleY = value.Y;
                foreach (XUIBase uiTemp in uiList)
                {
                    // Each child gets the full vector and then each component separately.
                    uiTemp.Scale = value;
                    uiTemp.ScaleX = value.X;
                    uiTemp.ScaleY = value.Y;
                }
            }
        }

        /// <summary>
        /// 初始化XUIPanel
        /// </summary>
        /// <param name="t2dPanel">面板贴图</param>
        public XUIPanel(Texture2D t2dPanel)
            : base(t2dPanel)
        {
            uiList = new List<XUIBase>();
            // The source rectangle covers the whole texture, and the panel size starts as the
            // texture size; uiDragList is created beside uiList so the two stay index-aligned from
            // the start.
            sourceRectangle = new Rectangle(0, 0, t2dPanel.Width, t2dPanel.Height);
            panelWidth = t2dPanel.Width;
            panelHeight = t2dPanel.Height;
            uiDragList = new List<Vector2>();
            this.visualEffect = VisualEffect.Normal;
        }

        /// <summary>
        /// 初始化XUIPanel
        /// </summary>
        /// <param name="t2dPanel">面板贴图</param>
        /// <param name="position">面板位置</param>
        public XUIPanel(Texture2D t2dPanel, Vector2 position)
            : this(t2dPanel)
        {
            // No children exist yet, so the field is set directly, without the child shifting done
            // by the Position property.
            this.position = position;
        }

        /// <summary>
        /// 初始化XUIPanel
        /// </summary>
        /// <param name="t2dPanel">面板贴图</param>
        /// <param name="position">面板位置</param>
        /// <param name="panelWidth">面板宽</param>
        /// <param name="panelHeight">面板高</param>
        public XUIPanel(Texture2D t2dPanel, Vector2 position, int panelWidth, int panelHeight)
            : this(t2dPanel, position)
        {
            // The given size replaces the texture size. The texture is still sampled whole and
            // stretched to the panel size when drawn, and the destination rectangle grows only in
            // a dimension larger than the texture.
            this.panelWidth = panelWidth;
            this.panelHeight = panelHeight;
            sourceRectangle = new Rectangle(0, 0, t2dPanel.Width, t2dPanel.Height);
            if (panelWidth > t2dPanel.Width)
                destinationRectangle.Width = panelWidth;
            if (panelHeight > t2dPanel.Height)
                destinationRectangle.Height = panelHeight;
        }

        /// <summary>
        /// 初始化XUIPanel
        /// </summary>
        /// <param name="panelPath">面板贴图路径</param>
        public XUIPanel(string panelPath)
            : base(panelPath)
        {
            uiList = new List<XUIBase>();
            // Same setup as the texture constructor, reading the texture the base class loaded
            // from the path.
            sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            panelWidth = texture.Width;
            panelHeight = texture.Height;
            uiDragList = new List<Vector2>();
            this.visualEffect = VisualEffect.Normal;
        }

        /// <summary>
        /// 初始化XUIPanel
        /// </summary>
        /// <param name="panelPath">面板贴图路径</param>
        /// <param name="position">面板位置</param>
        public XUIPanel(string panelPath, Vector2 position)
            : this(panelPath)
        {
            this.position = position;
        }

        /// <summary>
        /// 初始化XUIPanel
        /// </summary>
        /// <param name="panelPath">面板贴图路径</param>
        /// <param name="position">面板位置</param>
        /// <param name="panelWidth">面板宽</param>
        /// <param name="panelHeight">面板高</param>
        public XUIPanel(string panelPath, Vector2 position, int panelWidth, int panelHeight)
            : this(panelPath, position)
        {
            // Same as the texture overload: explicit size, whole-texture source, and a destination
            // grown only past the texture size.
            this.panelWidth = panelWidth;
            this.panelHeight = panelHeight;
            sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            if (panelWidth > texture.Width)
                destinationRectangle.Width = panelWidth;
            if (panelHeight > texture.Height)
                destinationRectangle.Height = panelHeight;
        }

        /// <summary>
        /// 添加XUIBase
        /// </summary>
        /// <param name="ui">XUIBase</param>
        public void AddUI(XUIBase ui)
        {
            // The child's position is taken as relative to the panel and becomes absolute by
            // adding the panel position. The order matters, because the clipping test below reads
            // the shifted position: a child is clipped when it reaches past the panel's right or
            // bottom edge.
            uiList.Add(ui);
            ui.Position += position;
            // The fully-inside test uses scaled sizes, while the clipping branch uses the unscaled
            // panel size. Example with scale 1: a panel at (0, 0) sized 200 by 100 and a child
            // shifted to (150, 20) sized 80 by 30; 200 > 230 fails, so the source becomes min(80,
            // 50) by min(30, 80), that is 50 by 30.
            if (position.X + panelWidth * scaleX > ui.X + ui.Width * scaleX &&
                position.Y + panelHeight * scaleY > ui.Y + ui.Height * scaleY)
                uiList[uiList.Count - 1].SourceRectangle = new Rectangle(0, 0, ui.Width, ui.Height);
            else
                uiList[uiList.Count - 1].SourceRectangle = new Rectangle(0, 0, Math.Min(ui.Width, (int)(position.X + panelWidth - ui.X))
                    , Math.Min(ui.Height, (int)(position.Y + panelHeight - ui.Y)));
            // The entry keeps uiDragList aligned with uiList; its value is overwritten with a
            // pointer offset when a drag starts.
            uiDragList.Add(ui.Position);
        }

        /// <summary>
        /// 移除XUIBase
        /// </summary>
        public void RemoveUI(int number)
        {
            // Both lists drop the same index so they stay aligned; an index out of range throws
            // from the first RemoveAt, before the second list changes.
            uiList.RemoveAt(number);
            uiDragList.RemoveAt(number);
        }

        /// <summary>
        /// Left empty, so the panel itself shows no visual effect while enabled.
        /// </summary>
        protected override void UpdateVisualEffect()
        {
        }


        public override void Update()
        {
            // Children are updated in list order before the panel's drag, and base.Update runs
            // even while the panel is disabled.
            if (enabled)
            {
                foreach (XUIBase uiTemp in uiList)
                {
                    uiTemp.Update();
                }
                UpdateVisualEffect();
                UpdateDrag();
            }
            base.Update();
        }

        /// <summary>
        /// Drag is off unless isUseDrag is set; in AreSupported mode both the touch and mouse
        /// handlers run each frame.
        /// </summary>
        protected override void UpdateDrag()
        {
            if (isUseDrag)
            {
                if (XUIManager.InputMode == InputMode.Touch)
                {
                    UseTouchDrag();
                }
                if (XUIManager.InputMode == InputMode.Mouse)
                {
                    UseMouseDarg();
                }
                if (XUIManager.InputMode == InputMode.AreSupported)
                {
                    UseTouchDrag();
                    UseMouseDarg();
                }
            }
        }
        /// <summary>
        /// Only the first touch is read. A Pressed touch inside the panel's scaled bounds starts a
        /// drag, Moved repositions the panel while dragging, and Released ends it.
        /// </summary>
        private void UseTouchDrag()
        {
            if (TouchManager.TouchCollection.Count > 0)
            {
                if (TouchManager.TouchCollection[0].State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Released)
                {
                    isDragging = false;
                }
                else if (TouchManager.TouchCollection[0].State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Pressed)
                {
                    if (TouchManager.IsTouchOver(new Rectangle((int)position.X, (int)position.Y, (int)(panelWidth * scaleX), (int)(panelHeight * scaleY))))
                    {
                        isDragging = true;
                        // The grab offset keeps the pointer at the same spot on the panel: a panel
                        // at (100, 50) grabbed at (130, 60) gives dragX 30 and dragY 10, so a
                        // touch at (200, 90) moves the panel to (170, 80).
                        dragX = TouchManager.TouchCollection[0].Position.X - position.X;
                        dragY = TouchManager.TouchCollection[0].Position.Y - position.Y;
                        for (int i = 0; i < uiList.Count; ++i)
                        {
                            // Each child's own offset from the touch is captured the same way, so
                            // children follow the pointer and keep their layout.
                            uiDragList[i] = TouchManager.TouchCollection[0].Position - uiList[i].Position;
                        }
                    }
                }
                else if (TouchManager.TouchCollection[0].State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Moved)
                {
                    if (isDragging)
                    {
                        position.X = TouchManager.TouchCollection[0].Position.X - dragX;
                        position.Y = TouchManager.TouchCollection[0].Position.Y - dragY;
                        for (int i = 0; i < uiList.Count; ++i)
                        {
                            // Children are placed directly from the stored offsets; their
                            // SourceRectangle clips are not recomputed during the drag.
                            uiList[i].Position = TouchManager.TouchCollection[0].Position - uiDragList[i];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors the touch drag with the left mouse button; the else-if chain lets one frame
        /// either end, start or continue a drag, never more than one of these.
        /// </summary>
        private void UseMouseDarg()
        {
            if (MouseManager.IsMouseLeftUp())
            {
                isDragging = false;
            }
            else if (MouseManager.IsMouseLeftPress())
            {
                if (MouseManager.IsMouseOver(new Rectangle((int)position.X, (int)position.Y, (int)(panelWidth * scaleX), (int)(panelHeight * scaleY))))
                {
                    isDragging = true;
                    // Same grab offsets as the touch path, taken from the mouse position.
                    dragX = MouseManager.X - position.X;
                    dragY = MouseManager.Y - position.Y;
                    for (int i = 0; i < uiList.Count; ++i)
                    {
                        uiDragList[i] = MouseManager.Position - uiList[i].Position;
                    }
                }
            }
            else if (MouseManager.IsMouseLeftDown())
            {
                if (isDragging)
                {
                    position.X = MouseManager.X - dragX;
                    position.Y = MouseManager.Y - dragY;
                    for (int i = 0; i < uiList.Count; ++i)
                    {
                        uiList[i].Position = MouseManager.Position - uiDragList[i];
                    }
                }
            }
        }

        /// <summary>
        /// 绘制XUIPanel
        /// </summary>
        /// <param name="spriteBatch">SpriteBatch</param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The panel texture is stretched into its scaled size times SCREEN_RATIO and always
            // tinted white; for example, panelWidth 200, scaleX 1 and ratio 1.5 give 300 pixels.
            // Children are drawn afterward in list order, each through its own Draw.
            if (visible)
            {
                spriteBatch.Draw(texture,
                new Rectangle((int)(position.X * XUIManager.SCREEN_RATIO.X), (int)(position.Y * XUIManager.SCREEN_RATIO.Y)
                    , (int)(panelWidth * scaleX * XUIManager.SCREEN_RATIO.X), (int)(panelHeight * scaleY * XUIManager.SCREEN_RATIO.Y)),
                sourceRectangle, Color.White,
                MathHelper.ToRadians(angle), Vector2.Zero, spriteEffects, layerDepth);
                foreach (XUIBase uiTemp in uiList)
                {
                    uiTemp.Draw(spriteBatch);
                }
            }
        }
    }
}
