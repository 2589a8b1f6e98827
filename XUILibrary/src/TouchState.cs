/*
 * Lists three pointer interaction states: untouched, pressed, or hovered over.
 */
namespace XUILibrary
{
    public enum TouchState
    {
        Normal,
        Press,
        Over
    }
}
