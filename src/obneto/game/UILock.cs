/*
 * Lock overlay created from the common lock resource, with swallowTouch off and the Lock depth
 * type.
 */
namespace obneto.game
{
    public class UILock : UICtrl
    {
        public static UILock Create()
        {
            return UICtrl.Create<UILock>( Const.commonRes["ui_lock"] );
        }

        public override void OnCtor(string path)
        {
            base.OnCtor(path);

            this.swallowTouch = false;
            depthType = DepthType.Lock;
        }
    }
}
