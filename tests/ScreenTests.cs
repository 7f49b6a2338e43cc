using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 5: the menu, the lose screen, the load screen, the shop and the progress kept between scenes.
/// </summary>
public class ScreenTests
{
	[Fact]
	public void LoadScreenActivatesTheLevelAfterLoadTime()
	{
		Play.Start(1);
		loadScreenScript loading = Play.Get<loadScreenScript>("LoadScreen");
		Engine.Frames(748);
		Assert.False(loading.levelActive);
		Assert.True(loading.gameObject.active);
		Engine.Frame();
		Assert.True(loading.levelActive);
		Assert.False(loading.gameObject.active);
	}
}
