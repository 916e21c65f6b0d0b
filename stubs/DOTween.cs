// Stand-in for DOTween: the scripts only name its namespace.
namespace DG.Tweening
{
}
