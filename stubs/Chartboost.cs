// Stand-in for the Chartboost ad service (not its code): the more-apps page prints one line.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static bool hasMoreApps(CBLocation location)
		{
			return true;
		}

		public static void showMoreApps(CBLocation location)
		{
			Console.WriteLine("ad: more apps");
		}
	}
}
