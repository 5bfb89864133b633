// Stand-in for the PlayHaven plug-in: no widget is served; the call prints what it did.
using System;

public class PlayHavenManager {
	public static PlayHavenManager instance = new PlayHavenManager();

	public void ShowCrossPromotionWidget() { Console.WriteLine("playhaven: cross-promotion widget shown"); }
}
