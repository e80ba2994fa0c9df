// Stand-in for DOTween's DG.Tweening.Tweener (a bare handle; src discards it).
namespace DG.Tweening
{
    public class Tweener
    {
    }
}
