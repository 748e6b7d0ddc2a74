/*
 * Checks that the menu's sound icon starts with sound on and toggles it on touches inside its
 * rect, and on mouse clicks everywhere except on Android.
 */
using Xunit;

public class MenuSoundTests : HostTest
{
	[Fact]
	public void FirstLaunchTurnsSoundOnATouchOnTheIconTurnsItOffAndAMouseClickBackOn ()
	{
		Assert.Contains (" sound=1 cur_car=0 sound=sound_on ", Run ("scene menu"));
		Assert.Contains (" sound=1 cur_car=0 sound=sound_on ", Run ("tap 200 200"));
		Assert.Contains (" sound=0 cur_car=0 sound=sound_off ", Run ("tap 40 40"));
		Assert.Contains (" sound=1 cur_car=0 sound=sound_on ", Run ("click sound"));
		Assert.Contains (" sound=0 cur_car=0 sound=sound_off ", Run ("click sound"));
	}

	[Fact]
	public void AMouseClickIsIgnoredOnAndroid ()
	{
		Assert.Contains (" sound=1 cur_car=0 sound=sound_on ", Run ("platform Android", "scene menu", "click sound"));
	}
}
