/*
 * Shows a pick list of country flags, one per sprite in the flag atlas, and keeps the chosen index
 * in select. The first entry reuses the prefab from UICountrySelectInfo and the rest are cloned
 * under the same parent. Each entry's click goes to OnUnitClick, which moves the highlight and
 * hides the panel; the close button also hides it.
 */
using System;

namespace obneto.game 
{
    public class UICountrySelect : UICtrl<UICountrySelectInfo>
    {
        public int select;
        System.Collections.Generic.List<UnityEngine.GameObject> _list;
        UICountrySelectUnit _selectUnit;
        System.Collections.Generic.List<UICountrySelectUnit> _selectUnitList;

        public static UICountrySelect Create()
        {
            return Create<UICountrySelect>(MainUI.ui_country_list);
        }

        public override void OnCtor(string path)
        {
            base.OnCtor(path);
            touchSideRemoveSelf = true;
        }

        public override void ViewDidLoad()
        {
            // Entries are named flag_0 up to flag_(count-1), so an atlas of 5 sprites gives flag_0
            // to flag_4; the atlas must hold sprites under those names.
            int count = _info.prefab.country.atlas.spriteList.Count;
            UIEventListener.VoidDelegate onUnitClick = OnUnitClick;
            _list = new System.Collections.Generic.List<UnityEngine.GameObject>(count);
            _selectUnitList = new System.Collections.Generic.List<UICountrySelectUnit>(count);
            // An out-of-range select, such as -1 or a value left over from a larger atlas, falls
            // back to the first flag.
            if (select < 0 || select >= count)
                select = 0;
            for (int idx = 0; idx < count; ++idx)
            {
                UICountrySelectUnit unitInfo;
                if (idx == 0)
                {
                    unitInfo = _info.prefab;
                }
                else
                {
                    unitInfo = UnityEngine.Object.Instantiate<UICountrySelectUnit>(_info.prefab, _info.prefab.transform.parent);
                }

                unitInfo.country.spriteName = "flag_" + idx;
                if (idx == select)
                    _selectUnit = unitInfo;
                unitInfo.select.SetActive(idx == select);
                unitInfo.listener.onClick = onUnitClick;
                _list.Add(unitInfo.listener.gameObject);
                _selectUnitList.Add(unitInfo);
            }

            _info.grid.Reposition();
            UIEventListener.Get(_info.buttonClose, true).onClick = delegate {
                Hide();
            };
            if (_selectUnit != null)
                _info.centerOnChild.CenterOn(_selectUnit.transform);
                        
        }

        /// <summary>
        /// _list and _selectUnitList are filled in the same order, so the clicked object's index in
        /// _list picks its unit. The panel hides even when the already selected flag is tapped.
        /// </summary>
        private void OnUnitClick(UnityEngine.GameObject go)
        {
            int idx = _list.IndexOf(go);
            if (idx != select)
            {
                if (_selectUnit != null)
                    _selectUnit.select.SetActive(false);
                select = idx;
                _selectUnit = _selectUnitList[idx];
                if (_selectUnit != null)
                    _selectUnit.select.SetActive(true);
            }
            Hide();
        }

    }
}
