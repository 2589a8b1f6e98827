/*
 * Enumerates effect choices: none, normal, alpha, extend and shrink.
 */
namespace XUILibrary
{
    public enum VisualEffect
    {
        None,
        Normal,
        Alpha,
        Extend,
        Shrink
    }
}
