// The game's own NGUI widget (missing from the first commit, written from its callers): the masked unit icon of the
// battle screen; it shows its sprite as a UISprite does.
namespace obneto.game.ls
{
    /// <summary>
    /// Adds no members, so it draws and behaves exactly as UISprite.
    /// </summary>
    public class UISpriteMask : UISprite
    {
    }
}
