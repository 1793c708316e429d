namespace obneto.game.ls
{
    /// <summary>搜索英雄时的过滤</summary>
    public delegate bool HeroFilter<T>(HeroAgent hero, GroupCtrl groupCtrl, T param);

    /// <summary>搜索英雄时取最小值的依据</summary>
    public delegate long HeroMinValue<T>(HeroAgent hero, GroupCtrl groupCtrl, T param);

    /// <summary>搜索可吃的东西 (魂, 道具) 时的过滤</summary>
    public delegate bool EatFilter<T>(Agent eat, T param);
}
