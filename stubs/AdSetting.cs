// Part of the stand-ins for the ad networks (stubs/Java, stubs/AdPlugins.cs): which of them have an
// ad to show, from the setting AD_FILL, a comma list of gdt, lestore, vungle, applovin, or "all".
using System;

internal static class AdSetting
{
	public static bool Has(string network)
	{
		string fill = Environment.GetEnvironmentVariable("AD_FILL") ?? string.Empty;
		return fill == "all" || Array.IndexOf(fill.Split(','), network) >= 0;
	}
}
