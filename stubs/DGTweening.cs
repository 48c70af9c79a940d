// Stand-in for the DG.Tweening library: the game names it in `using` lines only and calls nothing in it.
namespace DG.Tweening
{
	// A type makes the namespace exist for the game's assembly.
	static class Marker
	{
	}
}
