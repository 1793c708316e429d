namespace obneto.game
{
    /// <summary>阵型 (CommandGroupOperation.id)</summary>
    public enum FormationType
    {
        /// <summary>圆形</summary>
        Top = 0,
        /// <summary>方形追队形, 近战靠前</summary>
        Right = 1,
        /// <summary>方形追队形</summary>
        Left = 2,
        /// <summary>围形 (默认)</summary>
        Bottom = 3,
    }
}
