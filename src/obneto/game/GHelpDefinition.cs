namespace obneto.game{
	/// <summary>
	/// Help text plus a long updateTime. The text starts empty and updateTime starts at zero.
	/// </summary>
	public class GHelpDefinition : AbstractDefinition{
		public  GHelpDefinition(){
			content = string.Empty;
			updateTime = 0;
		}
		
		public string content{
			set;
			get;
		}
		
		public long updateTime{
			set;
			get;
		}
	}
}
