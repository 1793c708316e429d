/*
 * Holds one server and client configuration record as plain settable properties on top of
 * AbstractDefinition. The constructor gives every property a starting value (false for flags, 0
 * for numbers and an empty string for text), so a new instance holds no null until a caller
 * assigns one. No setter checks its input.
 */
namespace obneto.game
{
    public class GServerDefinition : AbstractDefinition
    {
        public GServerDefinition()
        {
            // loadedSuccess starts false, and nothing in this class ever sets it, so it reads true
            // only after outside code assigns it.
            this.loadedSuccess = false;
            this.connServerList = false;
            // The three version numbers all start at 0 and are never compared here, so lowest,
            // current and latest may be stored in any order.
            this.lowestClientVersion = 0;
            this.curClientVersion = 0;
            this.oldVersionTitle = string.Empty;
            this.curClientAddress = string.Empty;
            this.curClientPage = string.Empty;
            this.latestClientVersion = 0;
            this.serverListAddr = string.Empty;
            this.serverId = string.Empty;
            this.serverName = string.Empty;
            this.language = 0;
            this.areaId = 0;
            this.areaName = string.Empty;
            this.localServerAddr = string.Empty;
            this.channelName = string.Empty;
            this.outGame = false;
            this.serverInfo = string.Empty;
        }

        public bool loadedSuccess { get; set; }

        public bool connServerList { get; set; }

        public int lowestClientVersion { get; set; }

        public int curClientVersion { get; set; }

        public string oldVersionTitle { get; set; }

        public string curClientAddress { get; set; }

        public string curClientPage { get; set; }

        public int latestClientVersion { get; set; }

        public string serverListAddr { get; set; }

        public string serverId { get; set; }

        public string serverName { get; set; }

        public int language { get; set; }

        public int areaId { get; set; }

        public string areaName { get; set; }

        public string localServerAddr { get; set; }

        public string channelName { get; set; }

        public bool outGame { get; set; }

        public string serverInfo { get; set; }
    }
}
