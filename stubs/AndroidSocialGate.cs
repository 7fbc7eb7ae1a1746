// Stand-in for the Android share plug-in: there is no Android device here, so it prints the share sheet it would open.
public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string image)
	{
		System.Console.WriteLine("Share: " + caption + " | " + message);
	}
}
