/*
 * Where damage came from: a hero, a buff, or an NPC.
 */
namespace obneto.game.ls
{
    /// <summary>伤害来源</summary>
    public enum HeroDamageType
    {
        HeroDamage = 0,
        BuffDamage = 1,
        NPCDamage = 2,
    }
}
