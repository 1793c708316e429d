/*
 * Record of one friend entry: id, name, level, relation, alliance, icon, and several bool flags
 * such as deleted, hasUpdate and hasMessage. Every string starts empty, every number at 0 and
 * every flag false, and then ownerProperty is set to "pFriends".
 */
namespace obneto.game
{
    public class PFriend : AbstractPItem
    {
        public PFriend()
        {
            this.friendId = string.Empty;
            this.name = string.Empty;
            this.level = 0;
            this.status = false;
            this.relation = string.Empty;
            this.deleted = false;
            this.designation = string.Empty;
            this.power = 0;
            this.allianceName = string.Empty;
            this.description = string.Empty;
            // The @ only marks the identifier in source; this line assigns the same add property
            // declared below.
            this.@add = false;
            this.icon = string.Empty;
            this.hasUpdate = false;
            this.hasMessage = false;
            base.ownerProperty = "pFriends";
        }

        public string friendId { get; set; }

        public string name { get; set; }

        public int level { get; set; }

        public bool status { get; set; }

        public string relation { get; set; }

        public bool deleted { get; set; }

        public string designation { get; set; }

        public int power { get; set; }

        public string allianceName { get; set; }

        public string description { get; set; }

        public bool add { get; set; }

        public string icon { get; set; }

        public bool hasUpdate { get; set; }

        public bool hasMessage { get; set; }
    }
}
