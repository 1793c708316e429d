/*
 * Declares LegionDSCMsgs, a class with no members, in obneto.game.tcp.pro.
 */
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;
using obneto.game;

namespace obneto.game.tcp.pro
{
    public class LegionDSCMsgs
    {
    }
}
