// Stand-in for the cakeslice outline effect, written for this game: a behaviour whose enabled flag
// says whether the outline would be drawn; nothing is drawn.
namespace cakeslice
{
    public class Outline : UnityEngine.Behaviour
    {
    }
}
