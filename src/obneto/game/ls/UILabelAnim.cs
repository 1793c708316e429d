// The game's own NGUI widget (missing from the first commit; its callers only hold it): the label of the battle
// result screens; it shows its text as a UILabel does.
namespace obneto.game.ls
{
    /// <summary>
    /// Adds no members of its own to UILabel.
    /// </summary>
    public class UILabelAnim : UILabel
    {
    }
}
