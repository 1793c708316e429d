// Stands in for the rewarded-video ad SDK (AvidlyReward): no ad network here, so no ad is ready
// (enabled is false) and an ad never rewards on its own. A test that wants an ad watched to its end sets
// enabled and calls Watched(), which gives the reward of the ad last shown, once.
using System;

public static class AvidlyReward
{
    private static Action _reward;

    public static bool enabled { get; set; }

    public static void Init()
    {
    }

    public static void Show(Action onReward)
    {
        _reward = enabled ? onReward : null;
    }

    public static void Watched()
    {
        Action reward = _reward;
        _reward = null;
        if (reward != null)
        {
            reward();
        }
    }
}
