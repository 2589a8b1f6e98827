namespace SailorOffLights
{
    public enum State
    {
        // Move
        Move,

        // Collision
        Collision,
    }

    /// <summary>
    /// A trap cycles through these states in order: Bottom, MoveUp, Top, MoveDown.
    /// </summary>
    public enum TrapState
    {
        Bottom,

        MoveUp,

        Top,

        MoveDown,
    }

    public enum MenuState
    {
        General,
        Settings
    }

    public enum HelpMode
    {
        None,
        Start,
        Click,
        End,
    }

    /// <summary>
    /// The order runs clockwise from Down, so the underlying int values 0 to 3 can be stepped
    /// through to rotate.
    /// </summary>
    public enum Direction
    {
        Down,
        Right,
        Up,
        Left,
    }

    /// <summary>
    /// User State
    /// </summary>
    public enum StateAnimation
    {
        // Idle State
        Idle,

        // Walk State
        Walk,

        // Collide State
        Collide,

        // Dizzy State
        Dizzy,

        // Slip State
        Slip,

        // Hurt State
        Hurt,

        // Transform State
        Trans,

        // Drop State
        Drop,

        // Angry State
        Angry,

        // Cool State
        Cool,

        // Happy State
        Happy,

        // Win State
        Win,

        // Sleep State
        Sleep
    }

    public enum GameState
    {
        Init,
        Start,
        NextLevelOpen,
        Win,
        Lose,
        Pass,
        Over,
        Pause,
    }

    /// <summary>
    /// Main comes before the numbered stages, so One has the value 1 and each stage's value matches
    /// its number.
    /// </summary>
    public enum StageSelect
    {
        Main,
        One,
        Two,
        Three,
        Four,
        Five,
    }
}
