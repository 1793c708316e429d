/*
 * Two-state toggle built from a shared switch prefab. The constructor clones the prefab under a
 * parent and shows the on or off child for the starting state. Each tap on the button flips the
 * state and the visuals, then calls the optional callback with the switch itself.
 */
using System;
using UnityEngine;

namespace obneto.game
{
    public class UISwitch
    {
        private Action<UISwitch> switchCallback;
        private bool _isOn;
        private GameObject _switchGo;

        public UISwitch(GameObject parent, bool isOn)
        {
            _isOn = isOn;
            InitSwitch(parent);
        }

        public UISwitch(GameObject parent, bool isOn, Action<UISwitch> callback)
            : this(parent, isOn)
        {
            switchCallback = callback;
        }

        public bool isOn
        {
            get { return _isOn; }
            // Setting this changes only the stored flag. The on and off children keep their
            // current visibility.
            set { _isOn = value; }
        }

        public GameObject InitSwitch(GameObject parent)
        {
            _switchGo = Pools.InstantiateUINoCloneName(MainUI.ui_switch, parent.transform).gameObject;
            _switchGo.transform.Find("on").gameObject.SetActive(false);
            _switchGo.transform.Find("off").gameObject.SetActive(false);
            UIEventListener.Get(_switchGo.transform.Find("button").gameObject, true).onClick = ButtonSwitchClick;
            if (_isOn)
            {
                _switchGo.transform.Find("on").gameObject.SetActive(true);
            }
            else
            {
                _switchGo.transform.Find("off").gameObject.SetActive(true);
            }

            return null;
        }

        private void ButtonSwitchClick(GameObject go)
        {
            RefreshSwitch();
            if (switchCallback != null)
            {
                switchCallback(this);
            }
        }

        public void RefreshSwitch()
        {
            _isOn = !_isOn;
            // Each child is inverted from its current state, so the visuals stay in step with
            // _isOn only while exactly one child was active beforehand.
            _switchGo.transform.Find("on").gameObject.SetActive(!_switchGo.transform.Find("on").gameObject.activeSelf);
            _switchGo.transform.Find("off").gameObject.SetActive(!_switchGo.transform.Find("off").gameObject.activeSelf);
        }
    }
}
