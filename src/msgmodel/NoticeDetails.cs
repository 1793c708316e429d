// 公告内容（Notice.details）与公告跳转类型（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	[ProtoContract(Name=@"JumpType")]
	public enum JumpType { JumpURL = 0 }

	[System.Serializable, ProtoContract(Name=@"NoticeDetails")]
	public class NoticeDetails : Extensible
	{
		/// <summary>
		/// langs holds a single GMLanguageType, not a list, so one NoticeDetails carries one
		/// language's title and content.
		/// </summary>
		[ProtoMember(1, Name=@"langs")] public GMLanguageType langs { get; set; }
		[ProtoMember(2, Name=@"title")] public string title { get; set; }
		[ProtoMember(3, Name=@"content")] public string content { get; set; }
	}
}
