/*
 * Checks the first launch: the Guest name and 500 daily coins with no errors. A second run the
 * same day still shows 500, and a changed saved date pays again.
 */
using System.IO;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void Launch_ShowsHomeGuestAndDailyCoinsOnce()
	{
		string data = Start.NewFolder();
		string first = Start.Run("wait 0.1", data);
		Assert.Contains("text UserName: Guest", first);
		Assert.Contains("text NoofCoins: 500", first);
		Assert.Contains("texture CoinFrameAnimation (Instance)", first);
		Assert.DoesNotContain("error", first);
		string second = Start.Run("wait 0.1", data);
		Assert.Contains("text NoofCoins: 500", second);
		// Putting an x in front of the saved lastdate value makes it differ from the date kept by
		// the first run, so the next launch pays another 500, for 1000.
		File.WriteAllText(Path.Combine(data, "PlayerPrefsX.json"), File.ReadAllText(Path.Combine(data, "PlayerPrefsX.json")).Replace("\"lastdate\": \"", "\"lastdate\": \"x"));
		Assert.Contains("text NoofCoins: 1000", Start.Run("wait 0.1", data));
	}
}
