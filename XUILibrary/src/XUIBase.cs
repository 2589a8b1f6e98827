/*
 * A base sprite control for an XNA UI. It holds a texture and its draw settings, turns mouse or
 * touch input into a touch state, and from that state tints or scales itself. It can also follow
 * the pointer while dragged. Each constructor loads or takes a texture, resets defaults in
 * Initlizate and passes the control to XUIManager.Add; a caller then runs Update each frame before
 * Draw. While destinationRectangle is empty the control is drawn at position with a scale vector;
 * otherwise it is stretched into the rectangle, and X, Y, Width and Height read from whichever
 * placement is active.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Graphics;

namespace XUILibrary
{

    public class XUIBase: IDisposable
    {
        

        protected Vector2 position;
        protected Color color;
        protected Texture2D texture;
        protected bool isDragging;
        /// <summary>
        /// Offset from the pointer to Position, captured when a drag starts, so the control keeps
        /// its grip point instead of jumping its corner to the pointer.
        /// </summary>
        protected float dragX;
        protected float dragY;
        protected TouchState touchState;
        protected Rectangle? sourceRectangle;
        protected SpriteEffects spriteEffects;
        /// <summary>
        /// Left empty by Initlizate; setting a non-empty value through DestinationRectangle
        /// switches the control from position-and-scale drawing to rectangle drawing.
        /// </summary>
        protected Rectangle destinationRectangle;
        protected VisualEffect visualEffect;
        protected bool enabled;
        protected bool isUseDrag;
        protected bool visible;
        protected Vector2 origin;
        protected OriginState originState;
        protected string sceneTag;
        protected string sceneStateTag;

        /// <summary>
        /// In degrees; Draw converts it to radians.
        /// </summary>
        protected float angle = 0;
        protected float layerDepth = 1f;
        protected float scaleX = 1.0f;
        protected float scaleY = 1.0f;
        

        #region Property
        /// <summary>
        /// Texture Information
        /// </summary>
        public Texture2D Texture { get { return texture; } } 

        public virtual Vector2 Position
        {
            get
            {
                return position;
            }
            // Goes through the virtual X and Y setters so an override of either sees the move, and
            // keeps a non-empty destination rectangle at the same corner.
            set
            {
                position = value;
                X = value.X;
                Y = value.Y;

                if(destinationRectangle != Rectangle.Empty)
                {
                    destinationRectangle.X = (int)value.X;
                    destinationRectangle.Y = (int)value.Y;
                }
                    
            }
        }

        public virtual float X
        {
            get
            {
                // Truncates toward zero in position mode, so a position of 10.7 reads as 10 while
                // Position still returns 10.7.
                if (destinationRectangle.IsEmpty) return (int)position.X;
                else return destinationRectangle.X;
            }
            set
            {
                if (destinationRectangle.IsEmpty) position.X = value;
                else 
                {
                    position.X = value;
                    destinationRectangle.X = (int)value;
                }
                
            }
        }

        public virtual float Y
        {
            get
            {
                if (destinationRectangle.IsEmpty) return (int)position.Y;
                else return destinationRectangle.Y;
            }
            set
            {
                if (destinationRectangle.IsEmpty) position.Y = value;
                else
                {
                    position.Y = value;
                    destinationRectangle.Y = (int)value;
                }
            }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// In position mode this reports the raw texture size, not the size after Scale, and it
        /// needs a texture to be loaded.
        /// </summary>
        public int Width
        {
            get
            {
                if (destinationRectangle.IsEmpty) return texture.Width;
                else return destinationRectangle.Width;
            }
            // Ignored while the rectangle is empty, since position mode takes its size from the
            // texture.
            set
            {
                if (!destinationRectangle.IsEmpty) destinationRectangle.Width = value;
            }
        } 
        public int Height
        {
            get
            {
                if (destinationRectangle.IsEmpty) return texture.Height;
                else return destinationRectangle.Height;
            }
            set
            {
                if (!destinationRectangle.IsEmpty) destinationRectangle.Height = value;
            }
        }
        public TouchState TouchState
        {
            get
            {
                return touchState;
            }
            // Every assignment, even of the same state, reapplies the visual effect at once
            // through HandleTouchEffect.
            set
            {
                touchState = value;
                HandleTouchEffect();
            }
        }
        public Rectangle? SourceRectangle
        {
            get
            {
                return sourceRectangle;
            }
            set
            {
                sourceRectangle = value;
            }
        }
        public float Angle
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
            }
        }
        public float LayerDepth
        {
            get { return layerDepth; }
            set { layerDepth = value; }
        }
        public SpriteEffects SpriteEffects
        {
            get { return spriteEffects; }
            set { spriteEffects = value; }
        }
        public virtual VisualEffect VisualEffect
        {
            get { return visualEffect; }
            // Extend and Shrink use a centred origin so a scaled control grows or shrinks around
            // its middle. The other effects pin it at the top-left corner. VisualEffect.None, like
            // any unlisted value, still gets a zero origin here.
            set 
            { 
                visualEffect = value; 

                switch(value)
                {
                    case VisualEffect.None:
                    case VisualEffect.Normal:
                    case VisualEffect.Alpha:
                        OriginState = OriginState.Zero;
                        break;
                    case VisualEffect.Extend:
                    case VisualEffect.Shrink:
                        OriginState = OriginState.Center;
                        break;
                }
            }
        }
        public Rectangle DestinationRectangle
        {
            get
            {
                return destinationRectangle;
            }
            // The given size is multiplied by the current scale, so the stored rectangle is
            // already scaled. With scaleX at 1.25, a width of 100 is stored as 125, and a later
            // Scale of 1 divides it back to 100. The position field is synced to the rectangle's
            // corner.
            set
            {
                destinationRectangle = value;

                destinationRectangle.Width = (int)(destinationRectangle.Width * scaleX);
                destinationRectangle.Height = (int)(destinationRectangle.Height * scaleY);

                destinationRectangle.X = value.X;
                destinationRectangle.Y = value.Y;
                position = new Vector2(value.X, value.Y);

            }
        }
        public virtual Vector2 Scale
        {
            get { return new Vector2(scaleX, scaleY); }
            set 
            { 
                // Only the X component is used, so both axes always get the same factor.
                // The rectangle's size at the old scale is brought to the new one, so scales do not
                // compound. A width of 100 set to 1.25 becomes 125, and a later 0.75 gives 75.
                destinationRectangle.Width = (int)Math.Round(destinationRectangle.Width / scaleX * value.X);
                // With an empty rectangle, 0 divided and multiplied stays 0, so the rectangle
                // stays empty and only the scale vector used by Draw changes.
                destinationRectangle.Height = (int)Math.Round(destinationRectangle.Height / scaleY * value.X);
                scaleX = scaleY = value.X;
            }
        }
        public virtual float ScaleX
        {
            get { return scaleX; }
            set 
            { 
                // Brings the width from the old scale to the new one, the same way Scale does.
                destinationRectangle.Width = (int)Math.Round(destinationRectangle.Width / scaleX * value);
                scaleX = value;
            }
        }
        public virtual float ScaleY
        {
            get { return scaleY; }
            set 
            { 
                // The height counterpart of ScaleX.
                destinationRectangle.Height = (int)Math.Round(destinationRectangle.Height / scaleY * value);
                scaleY = value;
            }
        }
  
        public bool IsDragging
        {
            get { return isDragging; }
        }
        public bool IsUseDrag
        {
            get { return isUseDrag; }
            set
            {
                isUseDrag = value;
            }
        }
        public Vector2 Origin
        {
            get
            {
                return origin;
            }
        }
        public virtual OriginState OriginState
        {
            get
            {
                return originState;
            }
            // The origin is computed only when this is set, so a later change to Width or Height
            // leaves a centred origin stale. Integer division rounds down: a width of 101 gives
            // 50.
            set
            {
                originState = value;

                switch (value)
                {
                    case OriginState.Zero:
                        origin = Vector2.Zero;
                        break;
                    case OriginState.Center:
                        origin = new Vector2(Width / 2, Height / 2);
                        break;
                }
            }
        }
        public string SceneTag
        {
            get { return sceneTag; }
            set { sceneTag = value; }
        }
        public string SceneStateTag
        {
            get { return sceneStateTag; }
            set { sceneStateTag = value; }
        }
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        #endregion

        /// <summary>
        /// An empty path skips loading and leaves texture null, which Width, Height and Draw then
        /// depend on.
        /// </summary>
        public XUIBase(string path)
        {
            if(path != "")
            {
                texture = XUIHelper.LoadTexture(path);
            }
            Initlizate();
        }

        public XUIBase(Texture2D texture)
        {
            this.texture = texture;
            Initlizate();
        }

        /// <summary>
        /// The chained constructor runs Initlizate first, which zeroes position, so the position
        /// assigned here is the one kept.
        /// </summary>
        public XUIBase(string path, Vector2 position)
            : this(path)
        {
            this.position = position;
        }

        public XUIBase(Texture2D texture, Vector2 position)
            : this(texture)
        {
            this.position = position;
        }


        /// <summary>
        /// OriginState is set while the rectangle is still empty and the state is Zero, so Width is
        /// not read and a missing texture does not matter here. The object is passed to
        /// XUIManager.Add before any derived constructor body runs.
        /// </summary>
        private void Initlizate()
        {
            position = Vector2.Zero;
            OriginState = OriginState.Zero;
            color = Color.White;
            
            spriteEffects = SpriteEffects.None;
            destinationRectangle = Rectangle.Empty;

            if (texture != null)
            {
                // With no texture the source rectangle stays null.
                sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            }

            isUseDrag = false;
            enabled = visible = true;

            // Set through the field, not the property, so the origin chosen just above is not
            // recalculated.
            visualEffect = VisualEffect.None;

            XUIManager.Add(this);
        }

        /// <summary>
        /// Only the first touch point drives a drag. A release ends it, a press over the control
        /// starts it, and a move while dragging sets Position to pointer minus offset. With a press
        /// at (120, 80) on a control at (100, 50), the offset is (20, 30), and moving to (150, 90)
        /// places the control at (130, 60).
        /// </summary>
        protected virtual void UpdateDrag()
        {
            if(isUseDrag)
            {
                #region Touch
                if (XUIManager.InputMode == InputMode.Touch)
                {
                    if (TouchManager.TouchCollection.Count > 0)
                    {
                        //Reset when Released
                        if (TouchManager.TouchCollection[0].State == TouchLocationState.Released)
                        {
                            isDragging = false;
                        }
                        //Check if Pressed
                        else if (TouchManager.TouchCollection[0].State == TouchLocationState.Pressed)
                        {
                            if (TouchManager.IsTouchOver(this))
                            {
                                isDragging = true;
                                dragX = TouchManager.TouchCollection[0].Position.X - (Position.X);
                                dragY = TouchManager.TouchCollection[0].Position.Y - (Position.Y);
                            }
                        }
                        //Drag Here
                        else if (TouchManager.TouchCollection[0].State == TouchLocationState.Moved)
                        {
                            if (isDragging)
                            {
                                Position = new Vector2(TouchManager.TouchCollection[0].Position.X - dragX
                                    , TouchManager.TouchCollection[0].Position.Y - dragY);
                            }
                        }
                    }
                }
                #endregion
                #region Mouse
                // The checks form an else-if chain, so when IsMouseLeftPress is true
                // IsMouseLeftDown is not consulted that frame: the press frame records the offset
                // and movement starts from the next one.
                if (XUIManager.InputMode == InputMode.Mouse)
                {
                    if (MouseManager.IsMouseLeftUp())
                    {
                       isDragging = false;
                    }
                    else if(MouseManager.IsMouseLeftPress())
                    {
                        if(MouseManager.IsMouseOver(this))
                        {
                            isDragging = true;
                            dragX = MouseManager.X - Position.X;
                            dragY = MouseManager.Y - Position.Y;
                        }
                    }
                    else if (MouseManager.IsMouseLeftDown())
                    {
                        if(isDragging)
                        {
                            Position = new Vector2(MouseManager.X - dragX, MouseManager.Y - dragY);
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// A disabled control skips input handling, so it keeps its last touch state, color and
        /// scale until enabled again.
        /// </summary>
        public virtual void Update()
        {
            if (enabled)
            {
                UpdateVisualEffect();
                UpdateDrag();
            }
        }

        protected virtual void UpdateVisualEffect()
        {
           HandleUIState();
        }

        #region Input Opration
    
        /// <summary>
        /// Update State 
        /// </summary>
        private void HandleUIState()
        {
            if (XUIManager.InputMode == InputMode.Touch)
            {
                if (TouchManager.TouchCollection.Count > 0)
                {
                    if (TouchManager.IsTouchOver(this))
                    {
                        // Each touch overwrites the state, so the last touch in the collection
                        // decides between Press and Normal.
                        foreach (var item in TouchManager.TouchCollection)
                        {
                            if (item.State == TouchLocationState.Moved
                                || item.State == TouchLocationState.Pressed)
                                TouchState = TouchState.Press;
                            else if (item.State == TouchLocationState.Released)
                                TouchState = TouchState.Normal;
                        }
                    }
                    else
                    {
                        TouchState = TouchState.Normal;
                    }
                }
            }
            if (XUIManager.InputMode == InputMode.Mouse)
            {
                if (MouseManager.IsMouseOver(this))
                {
                    // The two mouse checks are separate ifs, so if both report true, Press wins
                    // because it is assigned last.
                    if (MouseManager.IsMouseLeftUp())
                    {
                        TouchState = TouchState.Over;
                    }
                    if (MouseManager.IsMouseLeftDown())
                    {
                        TouchState = TouchState.Press;
                    }
                }
                else
                {
                    TouchState = TouchState.Normal;
                }
            }
        }


        /// <summary>
        /// Visual Effect
        /// </summary>
        private void HandleTouchEffect()
        {
            if (XUIManager.InputMode == InputMode.Touch)
            {
                switch (touchState)
                {
                    case TouchState.Normal:
                        switch (visualEffect)
                        {
                            case VisualEffect.Normal:
                            case VisualEffect.Alpha:
                                color = Color.White;
                                break;
                            case VisualEffect.Extend:
                            case VisualEffect.Shrink:
                                Scale = Vector2.One;
                                break;
                        }
                        break;
                    case TouchState.Press:
                        switch (visualEffect)
                        {
                            case VisualEffect.Normal:
                                color = new Color(150, 150, 150);
                                break;
                            case VisualEffect.Alpha:
                                // Only the alpha is lowered, so the existing tint is kept.
                                color.A = 180;
                                break;
                            case VisualEffect.Extend:
                                Scale = new Vector2(1.25f);
                                break;
                            case VisualEffect.Shrink:
                                Scale = new Vector2(0.75f);
                                break;
                        }
                        break;
                }
            }
            if (XUIManager.InputMode == InputMode.Mouse)
            {
                switch (touchState)
                {
                    case TouchState.Normal:
                        switch (visualEffect)
                        {
                            case VisualEffect.Normal:
                            case VisualEffect.Alpha:
                                color = Color.White;
                                break;
                            case VisualEffect.Extend:
                            case VisualEffect.Shrink:
                                Scale = Vector2.One;
                                break;
                        }
                        break;
                    case TouchState.Over:
                        switch (visualEffect)
                        {
                            // Hovering shows white at alpha 180 for both Normal and Alpha, while
                            // Extend and Shrink stay at normal size until pressed.
                            case VisualEffect.Normal:
                            case VisualEffect.Alpha:
                                color = Color.White;
                                color.A = 180;
                                break;
                            case VisualEffect.Extend:
                            case VisualEffect.Shrink:
                                Scale = Vector2.One;
                                break;
                        }
                        break;
                    case TouchState.Press:
                        switch (visualEffect)
                        {
                            case VisualEffect.Normal:
                                // Alpha is forced back to 255 because a previous Over state may
                                // have left it at 180.
                                color = new Color(150, 150, 150);
                                color.A = 255;
                                break;
                            case VisualEffect.Alpha:
                                color.A = 200;
                                break;
                            case VisualEffect.Extend:
                                Scale = new Vector2(1.25f);
                                break;
                            case VisualEffect.Shrink:
                                Scale = new Vector2(0.75f);
                                break;
                        }
                        break;
                }

            }
        }
        #endregion Input Opration

        /// <summary>
        /// In position mode, both the position and the scale vector are multiplied by SCREEN_RATIO.
        /// In rectangle mode, each edge is scaled per axis and truncated: a rectangle (100, 50,
        /// 200, 80) with a ratio of (1.5, 2) is drawn at (150, 100, 300, 160).
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                if (destinationRectangle.IsEmpty)
                    spriteBatch.Draw(texture, 
                        position*XUIManager.SCREEN_RATIO, 
                        sourceRectangle,
                        color,
                        MathHelper.ToRadians(angle), 
                        origin, 
                        new Vector2(scaleX, scaleY) * XUIManager.SCREEN_RATIO,
                        spriteEffects, 
                        layerDepth);
                else
                    spriteBatch.Draw(texture,
                        new Rectangle((int)(destinationRectangle.X*XUIManager.SCREEN_RATIO.X)
                        , (int)(destinationRectangle.Y*XUIManager.SCREEN_RATIO.Y)
                        , (int)(destinationRectangle.Width*XUIManager.SCREEN_RATIO.X)
                        , (int)(destinationRectangle.Height*XUIManager.SCREEN_RATIO.Y))
                        ,sourceRectangle,
                        color,
                        MathHelper.ToRadians(angle), 
                        origin,
                         spriteEffects,
                        layerDepth);
            }
        }

        /// <summary>
        /// The control disposes whatever texture it holds, including one passed into a constructor
        /// and possibly shared with other controls. Nulling the field makes a second call do
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (texture != null)
                texture.Dispose();
            texture = null;
        }
    }
}
