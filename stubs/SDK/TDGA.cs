// Stands in for the TalkingData analytics SDK as the game calls it (TDGA): no analytics service here, so the
// start, the account and the events and missions it is told of go nowhere.
using System.Collections.Generic;

namespace obneto.game
{
    public static class TDGA
    {
        public static void Start()
        {
        }

        public static void SetAccountId(string accountId)
        {
        }

        public static void SetAccountName(string name, string accountId)
        {
        }

        public static void SetAccountServer(string server)
        {
        }

        public static void BeginEndMission(string mission)
        {
        }

        public static void SendEvent(string name, string value)
        {
        }

        public static void SendEvent(Dictionary<string, object> parameters)
        {
        }
    }
}
