// Stand-in for the NativeShare sharing plug-in (not its code): a share prints its text.
using System;

public class NativeShare
{
	public static readonly NativeShare Instance = new NativeShare();

	public void ShareScreenshotWithText(string text)
	{
		Console.WriteLine("share: " + text);
	}
}
