/*
 * Shows a flag sprite whose name is the flag_ prefix followed by a numeric country id. It uses the
 * id set through CountryId if one was set, otherwise the current user's profile country. Start
 * hides the sprite, and Update sets the name and enables the sprite every frame.
 */
using obneto.game.tcp.pro;
using UnityEngine;
using obneto.game;

namespace obneto.game
{
    public class IUCountryIcon : MonoBehaviour
    {
        private const string Icon_Befor = "flag_";
        private UISprite icon;
        /// <summary>
        /// -1 means unset, so Update falls back to the profile country, e.g. country 3 gives sprite
        /// name flag_3.
        /// </summary>
        private int _countryId = -1;
        public int CountryId
        {
            set
            {
                _countryId = value;
            }
            get 
            {
                return _countryId;
            }
        }
        void Start()
        {
            icon = this.transform.GetComponent<UISprite>();
            this.icon.enabled = false;
        }
        void Update()
        {
            var Userprofile = UserManager.GetUserProfile();
            if (_countryId != -1)
            {
                if (icon != null)
                {
                    icon.spriteName = Icon_Befor + _countryId;
                }
            }
            else if (Userprofile != null)
            {
                if (icon != null)
                {
                    icon.spriteName = Icon_Befor + Userprofile.country;
                }
            }
            this.icon.enabled = true;
        }
    }
}
