namespace obneto.game.model
{
    /// <summary>buff 特效挂点 (IBuff.effectPoint)</summary>
    public enum EffectPoint
    {
    }
}
