/*
 * Tests StartPromp's splash screen by sending Start and then Update frames with a chosen
 * Time.deltaTime, reading the splash's activity and the Splashads pref. With no video ready, the
 * splash stays up through 6 seconds and is gone by 12. With a video ready, it hides on the first
 * frame, and once Splashads is 1 it is not shown at a later start.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StartPrompTests : SceneTest
{
	static StartPromp Prompt(GameObject splash)
	{
		var prompt = Make<StartPromp>("StartPrompt");
		prompt.splashScreen = splash;
		prompt.gameObject.SendMessage("Start");
		return prompt;
	}

	static void Frame(StartPromp prompt, float seconds)
	{
		Time.deltaTime = seconds;
		prompt.gameObject.SendMessage("Update");
	}

	[Fact]
	public void SplashShowsOnFirstStartAndHidesAfterTenSecondsWithNoVideo()
	{
		Advertisement.ready = false;
		var prompt = Prompt(Inactive("Splash"));
		Assert.True(prompt.splashScreen.activeSelf);
		Frame(prompt, 6);
		Assert.True(prompt.splashScreen.activeSelf);
		Frame(prompt, 6);
		Assert.False(prompt.splashScreen.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Splashads"));
	}

	[Fact]
	public void SplashHidesAtOnceWhenAVideoIsReadyAndNotShownOnLaterStarts()
	{
		var first = Prompt(new GameObject("Splash"));
		Frame(first, 0.02f);
		Assert.False(first.splashScreen.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Splashads"));
		Assert.False(Prompt(new GameObject("Splash")).splashScreen.activeSelf);
	}

	[Fact]
	public void DestroyingThePromptSetsSplashadsZero()
	{
		var prompt = Prompt(new GameObject("Splash"));
		Frame(prompt, 0.02f);
		// DestroyImmediate sends OnDestroy to the prompt, which is expected to set Splashads back
		// to 0.
		UnityEngine.Object.DestroyImmediate(prompt.gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("Splashads"));
	}
}
