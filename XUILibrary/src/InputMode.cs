namespace XUILibrary
{
    /// <summary>
    /// AreSupported is an option alongside Mouse and Touch, not a device kind.
    /// </summary>
    public enum InputMode
    {
        Mouse,
        Touch,

        /// <summary>
        /// Mouse モード指定可/不可
        /// ユーザーの環境で判定する
        /// </summary>
        AreSupported
    }
}
