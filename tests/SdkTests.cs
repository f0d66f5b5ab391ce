using com.obritra.sdk;
using UnityEngine;
using Xunit;
using static Play;

public class SdkTests
{
	[Fact]
	public void Timed_ad_pauses_after_its_interval_until_callback_106 ()
	{
		Start ("sdk 106 1,0", "wait 49.9");
		Assert.False (Called ("106"));
		Assert.Equal (1, Time.timeScale);
		int frames = 0;
		while (!Called ("106") && frames++ < 20)
			Run ("wait 0.02");
		Assert.True (Called ("106"));
		Assert.Equal (0, Time.timeScale);
		Run ("wait 0.02");
		Assert.Equal (1, Time.timeScale);
	}
}
