/*
 * On success, reads the "global" value as a JSON string and parses it into UserManager's global
 * definition, recording an error message if parsing fails.
 */
using msgmodel;
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game
{
	public class SyncGlobalAction : HttpAction
	{
        bool parseError = false;
        string parseMessage = string.Empty;
        public SyncGlobalAction(string name = "SyncGlobalAction") : base(name)
		{
				
		}

        public override void _actionSuccess()
		{
            IDictionary<string, object> data = this.GetData();
            GlobalDefinition global = UserManager.GetGlobalDef(true);
            // The response must contain a "global" key, or the indexer throws.
            Dictionary<string, object> globalMap = MiniJSON.Deserialize(data["global"].ToString()) as Dictionary<string, object>;
            bool success = global.parseAsObject(globalMap);

            if (!success) {
                parseError = true;
                parseMessage = "服务器错误 (global json error)";
                return;
            }
		}
	}
}
