// Stands in for the AppsFlyer install and purchase tracking object (AppsFlyerStartUp): no tracking service
// here, so the account and the purchases it is told of go nowhere.
using UnityEngine;
using obneto.game.model;

namespace obneto.game
{
    /// <summary>
    /// Being a MonoBehaviour, it has to be added to a GameObject rather than created with new.
    /// </summary>
    public class AppsFlyerStartUp : MonoBehaviour
    {
        public void SetAccountId(string accountId)
        {
        }

        public void Purchase(ICharge charge)
        {
        }
    }
}
