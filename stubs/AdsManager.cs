// Stand-in for the game's ad service, AdsManager (not its code): each ad prints its state.
using System;

public enum eGameStates { MAINMENU, GAMEOVER }

public static class AdsManager
{
	public static bool firstSessionPlayed;

	public static void ShowGameStateAd(eGameStates state)
	{
		Console.WriteLine("ad: " + state);
	}
}
