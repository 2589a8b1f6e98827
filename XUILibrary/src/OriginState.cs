namespace XUILibrary
{
    /// <summary>
    /// 使用の際、ゲームごとに規定する
    /// 中途変更はしないこと
    /// </summary>
    public enum OriginState
    {
        /// <summary>
        /// Zero and Center choose the coordinate origin; fixed per game.
        /// </summary>
        Zero,
        Center
    }
}
