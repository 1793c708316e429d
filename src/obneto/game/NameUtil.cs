/*
 * Picks a random name from the shared name list.
 */
using obneto.game.ls;

namespace obneto.game
{
    /// <summary>
    /// 起名时的随机名字(与电脑玩家的名字同一份名单)
    /// </summary>
    public static class NameUtil
    {
        public static string GetRandomName()
        {
            string[] names = LSData.nameList;
            // An empty list returns an empty string; the int overload of Range excludes Length, so
            // every index is in bounds.
            if (names.Length == 0)
            {
                return string.Empty;
            }
            return names[UnityEngine.Random.Range(0, names.Length)];
        }
    }
}
