namespace obneto.game.model
{
    /// <summary>ai 类型 (IAi.type)</summary>
    public enum AiType
    {
    }
}
