/*
 * Describes a text-bearing UI element: its font, string and color can be set, while position,
 * scale, padding and area are read-only and FitTextSize shrinks scale to fit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace XUILibrary
{
    interface IXUIText
    {
        SpriteFont Font { get; set; }
        string Text { get; set; }

        Vector2 TextPosition { get; }

        /// <summary>
        /// No setter, so through this interface FitTextSize is the only way to change scale.
        /// </summary>
        float TextScale { get; }
        Color TextColor { get; set; }
        float Padding { get; }

        Rectangle TextArea { get; }

        /// <summary>
        /// TextScaleを小さくしてTextAreaに収まるようにする
        /// </summary>
        void FitTextSize();
    }
}
