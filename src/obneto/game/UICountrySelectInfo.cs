/*
 * Scene references for the country picker: centering helper, entry prefab, grid and close button.
 */
using UnityEngine;

namespace obneto.game
{
    public class UICountrySelectInfo : MonoBehaviour
    {
        public UICenterOnChild centerOnChild;
        public UICountrySelectUnit prefab;
        public UIGrid grid;
        public GameObject buttonClose;
    }
}
