// The game's own NGUI widget (missing from the first commit, written from its callers): the label of the message
// and confirm boxes, whose text may hold emoji; it shows its text as a UILabel does.
namespace obneto.game
{
    /// <summary>
    /// Declares no members of its own, so it shows text exactly as UILabel does.
    /// </summary>
    public class UILabelEmoji : UILabel
    {
    }
}
