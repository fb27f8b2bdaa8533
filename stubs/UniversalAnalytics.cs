// Stand-in for the UniversalAnalytics service (not its code): each hit prints one line.
using System;

public static class UniversalAnalytics
{
	public static void LogScreenView(string name)
	{
		Console.WriteLine("analytics: screen " + name);
	}

	public static void LogEvent(string category, string action, string label, long value)
	{
		Console.WriteLine("analytics: event " + category + " / " + action + " / " + label + " / " + value);
	}
}
