// Stand-in for the HOTween tweening library: only its namespace, which one script names in a
// using and uses nothing of.
namespace Holoville.HOTween
{
}
