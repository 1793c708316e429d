namespace obneto.game.model
{
    /// <summary>机关类型 (IBlock.type)</summary>
    public enum IBlockType
    {
    }
}
