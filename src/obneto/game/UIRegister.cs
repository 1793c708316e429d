/*
 * Declares an empty class; it has no members and runs nothing.
 */
using UnityEngine;

namespace obneto.game
{
    public class UIRegister
    {
    }
}
