/*
 * Names the two selectable styles for a numeric up-down control.
 */
namespace XUILibrary
{
    public enum NumericUpDownStyle
    {
        Style1,
        Style2
    }
}
