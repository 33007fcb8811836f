// Stand-in for the AdColony ads add-on: it is not rebuilt, and configuring it shows no ad.
public static class AdColony
{
	public static void Configure(string appVersion, string appId, string[] zoneIds) { }
}
