/*
 * Runs a clickable sprite's handler when a press that began over it is released while still over
 * it, reading touch or mouse input according to XUIManager.InputMode. Each frame, Update works
 * only while the button is enabled: it arms the isClick flag on a press over the button and fires
 * OnClick on the matching release, then runs the inherited drag and visual-effect updates. Draw
 * picks a texture from the inherited touchState, using the primary texture for Normal and Over and
 * the optional second texture for Press, and scales everything by XUIManager.SCREEN_RATIO. The
 * constructors chain so that every variant sets visualEffect to Normal.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
namespace XUILibrary
{
    public class XUIButton : XUIBase
    {
        /// <summary>
        /// A press over the button sets this, and the next release in either input mode clears it,
        /// so it stays set across frames between the two.
        /// </summary>
        private bool isClick;
        /// <summary>
        /// With no handler attached, HandleClickEvent skips input entirely, so the button never
        /// arms.
        /// </summary>
        private event EventHandler onClick;
        public EventHandler OnClick
        {
            get
            {
                return onClick;
            }

            set
            {
                onClick = value;
            }
        }

        /// <summary>
        /// Optional pressed-state image; when it is null, Draw hands every state to the base class.
        /// </summary>
        private Texture2D texture2;
        public Texture2D Texture2
        {
            get
            {
                return texture2;
            }

            set
            {
                texture2 = value;
            }
        }
        /// <summary>
        /// Both root constructors set visualEffect; every other overload reaches one of them
        /// through this(...) chaining.
        /// </summary>
        public XUIButton(Texture2D texture) : base(texture)
        {
            this.visualEffect = VisualEffect.Normal;
        }
        public XUIButton(Texture2D texture, Vector2 position) : this(texture)
        {
            this.position = position;
        }
        public XUIButton(Texture2D texture1, Texture2D texture2) : this(texture1)
        {
            this.texture2 = texture2;
        }
        public XUIButton(Texture2D texture1, Texture2D texture2, Vector2 position) : this(texture1, position)
        {
            this.texture2 = texture2;
        }
        public XUIButton(Texture2D texture, Vector2 position, EventHandler ClickAction) : this(texture)
        {
            this.position = position;
            // OnClick is a property, so += reads the current delegate, combines ClickAction with
            // it and writes the result back through the setter.
            this.OnClick += new EventHandler(ClickAction);
        }
        public XUIButton(Texture2D texture1, Texture2D texture2, Vector2 position, EventHandler ClickAction) : this(texture1, position)
        {
            this.texture2 = texture2;
            this.OnClick += new EventHandler(ClickAction);
        }

        public XUIButton(string path) : base(path)
        {
            this.visualEffect = VisualEffect.Normal;
        }
        public XUIButton(string path, Vector2 position) : this(path)
        {
            this.position = position;
        }
        public XUIButton(string path1, string path2, Vector2 position) : this(path1, position)
        {
            // Only the second image is loaded here; the first comes from base(path) through the
            // chained constructors.
            this.texture2 = XUIHelper.LoadTexture(path2);
        }
        public XUIButton(string path, Vector2 position, EventHandler ClickAction) : this(path, position)
        {
            this.OnClick += new EventHandler(ClickAction);
        }
        public XUIButton(string path1, string path2, Vector2 position, EventHandler ClickAction) : this(path1, path2, position)
        {
            this.OnClick += new EventHandler(ClickAction);
        }
        /// <summary>
        /// A disabled button skips input, drag and visual effects; click handling runs first in
        /// each frame.
        /// </summary>
        public override void Update()
        {
            if (enabled)
            {
                HandleClickEvent();
                UpdateDrag();
                UpdateVisualEffect();
            }
        }
        private void HandleClickEvent()
        {
            if (onClick != null)
            {
                // Touch and mouse share the same isClick flag, and each frame reads only the mode
                // that matches InputMode.
                if (XUIManager.InputMode == InputMode.Touch)
                {
                    if (TouchManager.TouchCollection.Count > 0)
                    {
                        if (TouchManager.IsTouchOver(this) && TouchManager.TouchCollection[0].State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Pressed)
                        {
                            isClick = true;
                        }
                        // Touch fires on release only after a press began over this button, and
                        // only if the release is still over it; a release anywhere disarms it.
                        // Only the first touch point is checked.
                        if (isClick && TouchManager.TouchCollection[0].State == Microsoft.Xna.Framework.Input.Touch.TouchLocationState.Released)
                        {
                            isClick = false;
                            if (TouchManager.IsTouchOver(this))
                                onClick.Invoke(this, null);
                        }
                    }
                }
                if (XUIManager.InputMode == InputMode.Mouse)
                {
                    // Mouse follows the same rule as touch: a left press over the button arms it,
                    // and any left-up disarms it, firing only when the cursor is still over the
                    // button.
                    if (MouseManager.IsMouseOver(this) && MouseManager.IsMouseLeftPress())
                    {
                        isClick = true;
                    }
                    if (isClick && MouseManager.IsMouseLeftUp())
                    {
                        isClick = false;
                        if (MouseManager.IsMouseOver(this))
                        {
                            // The handler receives the button as sender and null event args.
                            onClick.Invoke(this, null);
                        }
                    }
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Without a second texture the base draw handles every state, so the Over and Press
            // cases apply only to two-image buttons.
            if (texture2 == null)
                base.Draw(spriteBatch);
            else if (visible)
            {
                // A touchState other than these three cases draws nothing.
                switch (touchState)
                {
                    case TouchState.Normal:
                        base.Draw(spriteBatch);
                        break;
                    // Over draws the primary texture directly, with the same placement and scaling
                    // that the Press case uses for texture2.
                    case TouchState.Over:
                        // An empty destinationRectangle means drawing by position and scale: with
                        // SCREEN_RATIO (2,2), position (100,50) lands at (200,100) and a scale of
                        // 1 becomes 2. Otherwise the rectangle is scaled per axis and each
                        // component is truncated to int, so (10,10,55,30) at ratio 1.5 becomes
                        // (15,15,82,45).
                        if (destinationRectangle.IsEmpty)
                            spriteBatch.Draw(
                                texture,
                                position * XUIManager.SCREEN_RATIO,
                                sourceRectangle,
                                color,
                                MathHelper.ToRadians(angle),
                                origin,
                                new Vector2(scaleX, scaleY) * XUIManager.SCREEN_RATIO,
                                spriteEffects,
                                layerDepth);
                        else
                            spriteBatch.Draw(
                                texture,
                                new Rectangle(
                                    (int)(destinationRectangle.X * XUIManager.SCREEN_RATIO.X),
                                    (int)(destinationRectangle.Y * XUIManager.SCREEN_RATIO.Y),
                                    (int)(destinationRectangle.Width * XUIManager.SCREEN_RATIO.X),
                                    (int)(destinationRectangle.Height * XUIManager.SCREEN_RATIO.Y)),
                                sourceRectangle,
                                color,
                                MathHelper.ToRadians(angle),
                                origin,
                                spriteEffects,
                                layerDepth);
                        break;
                    // Press swaps in texture2 with the same placement and scaling as Over.
                    case TouchState.Press:
                        if (destinationRectangle.IsEmpty)
                            spriteBatch.Draw(
                                texture2,
                                position * XUIManager.SCREEN_RATIO,
                                sourceRectangle,
                                color,
                                MathHelper.ToRadians(angle),
                                origin,
                                new Vector2(scaleX, scaleY) * XUIManager.SCREEN_RATIO,
                                spriteEffects,
                                layerDepth);
                        else
                            spriteBatch.Draw(
                            texture2, new Rectangle(
                                (int)(destinationRectangle.X * XUIManager.SCREEN_RATIO.X),
                                (int)(destinationRectangle.Y * XUIManager.SCREEN_RATIO.Y),
                                (int)(destinationRectangle.Width * XUIManager.SCREEN_RATIO.X),
                                (int)(destinationRectangle.Height * XUIManager.SCREEN_RATIO.Y)),
                            sourceRectangle,
                            color,
                            MathHelper.ToRadians(angle),
                            origin,
                            spriteEffects,
                            layerDepth);
                        break;
                }
            }
        }
    }
}
