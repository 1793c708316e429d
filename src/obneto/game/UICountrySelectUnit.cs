/*
 * Scene references for one country entry: flag sprite, highlight object and click listener.
 */
using UnityEngine;

namespace obneto.game
{
    public class UICountrySelectUnit : MonoBehaviour
    {
        public UISprite country;
        public GameObject select;
        public UIEventListener listener;
    }
}
