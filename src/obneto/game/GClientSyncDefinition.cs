/*
 * Two integer heartbeat settings, heartBeat and heartBeatSpacint, both zero until assigned.
 */
namespace obneto.game{
	public class GClientSyncDefinition : AbstractDefinition{
		public  GClientSyncDefinition(){
			heartBeat = 0;
			heartBeatSpacint = 0;
		}
		
		public int heartBeat{
			set;
			get;
		}
		
		public int heartBeatSpacint{
			set;
			get;
		}
	}
}
