/*
 * Runs the example with the same scripted input under an English and a Chinese locale, then checks
 * the order of the startup output and the localized menu entries.
 */
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartPrintsTheSdkStartThenTheMenuInTheSystemLanguage()
	{
		string output = RunExample("wait 1\nscreen\n", "en_US.UTF-8");
		int info = output.IndexOf("以下是SDK信息");
		int analytics = output.IndexOf("analytics started");
		int share = output.IndexOf("UmengShare keys");
		int gdt = output.IndexOf("GdtAds Init complete");
		int menu = output.IndexOf("[gameName_EN]");
		// Each marker must exist and appear in strictly increasing order; because info is checked
		// as non-negative, the chain rules out any -1 after it.
		Assert.True(info >= 0 && info < analytics && analytics < share && share < gdt && gdt < menu, output);
		Assert.Contains("[Stage1_EN]", output);
		// Only the first level is expected to be unlocked.
		Assert.DoesNotContain("levelLock1", output);
		Assert.Contains("levelLock2 [lock]", output);
		Assert.Contains("levelLock3 [lock]", output);

		// The same input under a Chinese locale should switch names to their _CN variants.
		string chinese = RunExample("wait 1\nscreen\n", "zh_CN.UTF-8");
		Assert.Contains("nameSprite [gameName_CN_0]", chinese);
		Assert.Contains("[Stage3_CN]", chinese);
	}
}
