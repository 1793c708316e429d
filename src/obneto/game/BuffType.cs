namespace obneto.game
{
    /// <summary>buff 类型 (IBuff.buffType); 小于等于 无效buff 的不生效</summary>
    public enum BuffType
    {
        /// <summary>
        /// Only this member has an explicit value. The rest count up in declaration order, from
        /// huansu = 1 to shengmingtisheng = 23, so inserting or moving a member renumbers every one
        /// after it.
        /// </summary>
        无效buff = 0,
        /// <summary>缓速</summary>
        huansu,
        /// <summary>恢复</summary>
        huifu,
        /// <summary>嘲讽</summary>
        chaofeng,
        /// <summary>恢复提升</summary>
        huifutisheng,
        /// <summary>隐蔽</summary>
        yinbi,
        /// <summary>风口加减速</summary>
        fengkoujiajiansu,
        /// <summary>隐身</summary>
        yinshen,
        /// <summary>原地打转</summary>
        yuandidazhuan,
        /// <summary>造成伤害</summary>
        zaochengshanghai,
        /// <summary>造成伤害(百分比)</summary>
        zaochengshanghaiPercent,
        /// <summary>移动限制</summary>
        yidongxianzhi,
        /// <summary>持续加攻</summary>
        chixujiagong,
        /// <summary>持续加攻(百分比)</summary>
        chixujiagongPercent,
        /// <summary>持续加攻(锁定目标)</summary>
        chixujiagongsuodingmubiao,
        /// <summary>眩晕</summary>
        xuanyun,
        /// <summary>钩到身边</summary>
        goudaoshenbian,
        /// <summary>击退</summary>
        jitui,
        /// <summary>加速</summary>
        jiasu,
        /// <summary>无敌</summary>
        wudi,
        /// <summary>狂暴</summary>
        kuangbao,
        /// <summary>体型变大</summary>
        tixingbianda,
        /// <summary>攻击提升</summary>
        gongjitisheng,
        /// <summary>生命提升</summary>
        shengmingtisheng,
    }
}
