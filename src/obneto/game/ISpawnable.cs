namespace obneto.game
{
    /// <summary>
    /// 对象池里的普通对象 (非 GameObject): 取出时 OnSpawned, 放回时 OnDespawned 清掉状态
    /// </summary>
    public interface ISpawnable
    {
        void OnSpawned();
        /// <summary>
        /// Must reset all state, because the object is handed out again.
        /// </summary>
        void OnDespawned();
    }
}
