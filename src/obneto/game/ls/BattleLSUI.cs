/*
 * Empty UI subclass whose camera the touch handler uses for rocker positions.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class BattleLSUI : UI
    {
    }
}
