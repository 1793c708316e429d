/*
 * Re-exports UICtrl's depth constants. Being consts, they always equal UICtrl's values.
 */
namespace obneto.game
{
	// 界面的层级(UICtrl.depthType)，与 UICtrl 的常量相同
	public static class DepthType
	{
		public const int Lock = UICtrl.Lock;
		public const int Script = UICtrl.Script;
		public const int Notice = UICtrl.Notice;
		public const int Waiting = UICtrl.Waiting;
		public const int Message = UICtrl.Message;
	}
}
