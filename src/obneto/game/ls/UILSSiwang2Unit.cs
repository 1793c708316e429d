/*
 * One list entry on the revive panel; a click passes its userData to the callback.
 */
using System;
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSSiwang2Unit : MonoBehaviour
    {
        public UISprite icon;
        public UILabel level;
        public GameObject button;
        public UIGuideButton guideButton;
        public GameObject[] colorGoes;
        /// <summary>
        /// Filled in by FillList at runtime and read at click time, so a later change to userData
        /// is seen.
        /// </summary>
        [NonSerialized]
        public object userData;
        
        public void SetCallback(Action<object> callback)
        {
            UIEventListener.Get(button).onClick = a =>
            {
                callback(userData);
            };
        }
    }
}
