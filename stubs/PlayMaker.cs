// Stand-in for PlayMaker: only the namespace that GameAssets names, since nothing in it is called.
namespace HutongGames.PlayMaker
{
}
