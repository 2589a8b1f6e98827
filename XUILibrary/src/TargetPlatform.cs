namespace XUILibrary
{
    /// <summary>
    /// ゲーム開発対象プラットフォーム
    /// </summary>
    public enum TargetPlatform
    {
        /// <summary>
        /// Windows Desktop
        /// </summary>
        Windows_Desktop,
        /// <summary>
        /// Windows_Desktop is documented above; these cover the remaining targets.
        /// </summary>
        WindowsPhone,
        Android,
        Windows8_Metro,
    }
}
