/*
 * Loading screen kept alive across scene loads. Create instantiates the loading root prefab, adds
 * this component, and Init fills in a tip. ShowCo can fade in and out around showing the loading
 * panel, the SetProgress methods drive the bar and the percent label, and Hide fades the whole
 * root out and then destroys it.
 */
using UnityEngine;
using System.Collections;

namespace obneto.game
{
    [System.Serializable]
    public class UIRootLoading : MonoBehaviour
    {
        public static UIRootLoading Create(string bundleName = null)
        {
            if(string.IsNullOrEmpty(bundleName))
            {
                // An empty or null name falls back to the default loading bundle.
                bundleName = "uiroot_loading";
            }
            Transform obj = Pools.Instantiate(Const.initRes[bundleName] );
            UIRootLoading ui = obj.gameObject.AddComponent<UIRootLoading>();
            ui.Init();
            return ui;
        }

        private UIRootLoadingInfo _info;
        public bool noNeedFade { get; set; }
        public UIRootLoadingInfo info { get { return _info; } }

        public float loadTimeLeft;

        public void Init()
        {
            DontDestroyOnLoad(gameObject);
            _info = GetComponent<UIRootLoadingInfo>();
            if(_info.labelTip)
                _info.labelTip.text = ls.LSData.GetTip();
        }

        public bool autoDestroy = true;

        public IEnumerator ShowCo()
        {
            if(_info.tweenProcess)
                _info.tweenProcess.onUpdate = OnProcessUpdate;

            if (noNeedFade)
            {
                _info.transUILoading.gameObject.SetActive(true);
            }
            else
            {
                _info.transUILoading.gameObject.SetActive(false);
                _info.fade.Begin(0.1f, 0f, 1f);
                // Waits frame by frame for each 0.1 second fade; the loading panel switches on
                // between the fade up to 1 and the fade back down to 0.
                while (_info.fade.tweenFactor < 1f)
                {
                    yield return null;
                }

                _info.transUILoading.gameObject.SetActive(true);

                _info.fade.Begin(0.1f, 1f, 0f);
                while (_info.fade.tweenFactor < 1f)
                {
                    yield return null;
                }
            }
        }

        private float _processCur = 0.0f;

        /// <summary>
        /// Without a progress tween the value applies at once. Otherwise the bar tweens to it over
        /// time seconds, and the label follows through onUpdate once ShowCo has hooked it up.
        /// </summary>
        public void SetProgress(float value, float time = 0.2f)
        {
            if (_info.tweenProcess == null)
            {
                OnProcessUpdate(value);
            }
            else
            {
                _info.tweenProcess.Begin(time, value);
            }
        }

        public void SetProgressTimeLeft(float value, float time = 0.0f)
        {
            // Maps a value from 0 to 1 onto the last loadTimeLeft share of the bar: with
            // loadTimeLeft 0.4, a value of 0.5 gives 0.6 + 0.2 = 0.8.
            float tmp = 1.0f - loadTimeLeft + value * loadTimeLeft;
            if (_info.tweenProcess == null)
            {
                OnProcessUpdate(tmp);
            }
            else
            {
                _info.tweenProcess.Begin(time, tmp);
            }
        }

        private void OnProcessUpdate(float value)
        {
            _processCur = value;

            // Floors to a whole percent, so 0.456 shows as 45%.
            if(_info.labelProcess)
                _info.labelProcess.text = Mathf.FloorToInt(value * 100f).ToString() + "%";
        }

        public float GetProgress()
        {
            return _processCur;
        }

        public void Hide()
        {
            TweenAlphaPro tw = _info.tweenRoot;
            tw.Begin(_info.hideFadeTime, 1f, 0f);
            tw.callback = () => { 
                GameObject.Destroy(this.gameObject); 
            };
        }
    }
}
