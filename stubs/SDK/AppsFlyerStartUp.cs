// Stands in for the AppsFlyer install-tracking object (AppsFlyerStartUp): no tracking service here, so the
// account it is told of goes nowhere.
using UnityEngine;

public class AppsFlyerStartUp : MonoBehaviour
{
    public void SetAccountId(string accountId)
    {
    }
}
