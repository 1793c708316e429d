namespace obneto.game
{
	/// <summary>
	/// 兵种/统帅动画类型：合成（UISoldierAnim 叫 Create，两个预览界面叫 Composite，同一个动画）、升级
	/// </summary>
	public enum UnityAnimType
	{
		Create = 0,
		LevelUp = 1,
		/// <summary>
		/// Composite is an alias of Create, so both names share the value 0.
		/// </summary>
		Composite = Create,
	}
}
