/*
 * Checks the main menu and its settings, and the camera moves in the menu, bus-selection and
 * level-selection scenes. Prefs set before a load decide what appears. The settings buttons store
 * their choice in prefs that the next load reads back. Store links and quitting show only through
 * the reports in Said and through Engine.Quit.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
	[Fact]
	public void MenuOpens()
	{
		// Cash shows with a leading space. The opening count goes from 2 to 3, the rate dialog
		// shows on that third opening, and ads are ready after the menu loads.
		PlayerPrefs.SetInt("UserCash", 500);
		PlayerPrefs.SetInt("ShowRateDialog", 2);
		Do("load MainMenu");
		Assert.True(Shown("MM(Clone)"));
		Assert.Equal(" 500", C<Text>("Cash").text);
		Assert.True(Advertisement.IsReady());
		Assert.Equal(3, Pref("ShowRateDialog"));
		Assert.True(Shown("RateDialog"));
	}

	[Fact]
	public void RateDialogShowsOnlyOnEveryThirdOpeningUntilRated()
	{
		// A first opening alone shows no rate dialog, and once AlreadyRated is 1 it stays hidden.
		Do("load MainMenu");
		Assert.False(Shown("RateDialog"));
		PlayerPrefs.SetInt("AlreadyRated", 1);
		Do("load MainMenu");
		Assert.False(Shown("RateDialog"));
	}

	[Fact]
	public void PlayButton()
	{
		Do("load MainMenu", "click MainMenu PlayButtonClicked");
		Assert.Equal("LevelSelection", Engine.SceneName);
	}

	[Fact]
	public void Rate()
	{
		// The rate button sets AlreadyRated at once. likeItClicked opens the store page, while
		// LaterButtonClicked only closes the dialog.
		Do("load MainMenu", "click MainMenu RateButtonClicked");
		Assert.Equal(1, Pref("AlreadyRated"));
		Assert.True(Shown("RateDialog"));
		Do("click MainMenu likeItClicked");
		Assert.False(Shown("RateDialog"));
		Assert.Contains(Said, s => s.StartsWith("open URL market://details?id="));
		Do("click MainMenu RateButtonClicked", "click MainMenu LaterButtonClicked");
		Assert.False(Shown("RateDialog"));
	}

	[Fact]
	public void MoreGames()
	{
		Do("load MainMenu", "click MainMenu MoreButtonClicked");
		Assert.Contains("open URL market://search?q=pub:Sample Studio Inc.", Said);
	}

	[Fact]
	public void Exit()
	{
		// Escape shows an ad and the exit dialog; noButtonClicked closes it and yesButtonCliekd
		// quits.
		Do("load MainMenu", "key Escape", "frames 1");
		Assert.Contains("ad shown", Said);
		Assert.True(Shown("ExitDialog"));
		Do("click MainMenu noButtonClicked");
		Assert.False(Shown("ExitDialog"));
		Do("click MainMenu yesButtonCliekd");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void SettingsDialog()
	{
		PlayerPrefs.SetInt("UserCash", 70);
		Do("load MainMenu");
		// The settings button swaps the setting icon for the settings menu and back button, and
		// BackButton reverses that.
		Assert.Equal(" 70", C<Text>("Totalcash").text);
		Assert.False(Shown("SettingMenu") || Shown("Back"));
		Do("click Settings SettingButtonClicked");
		Assert.True(Shown("SettingMenu") && Shown("Back") && !Shown("setting"));
		Do("click Settings BackButton");
		Assert.False(Shown("SettingMenu") || Shown("Back") || !Shown("setting"));
	}

	[Fact]
	public void GraphicsQuality()
	{
		Do("load MainMenu");
		// Quality starts at 4. GraphicsControls 1 is high (4), 2 is medium (2) and 3 is low (0).
		// Right goes from 1 to 2, left from 2 to 1, and left from 1 wraps round to 3; the choice
		// survives a reload.
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Do("click Settings RightButtonGraphics");
		Assert.Equal((2, "medium", 2), (Pref("GraphicsControls"), C<Image>("Graphics").sprite.name, QualitySettings.GetQualityLevel()));
		Do("load MainMenu");
		Assert.Equal(("medium", 2), (C<Image>("Graphics").sprite.name, QualitySettings.GetQualityLevel()));
		Do("click Settings LeftButtonGraphics");
		Assert.Equal((1, "high", 4), (Pref("GraphicsControls"), C<Image>("Graphics").sprite.name, QualitySettings.GetQualityLevel()));
		Do("click Settings LeftButtonGraphics");
		Assert.Equal((3, "low", 0), (Pref("GraphicsControls"), C<Image>("Graphics").sprite.name, QualitySettings.GetQualityLevel()));
	}

	[Fact]
	public void Music()
	{
		Do("load MainMenu", "click Settings RightButtonMusic");
		// MusicControl 2 is off at volume 0 and 1 is on at volume 1. The right button toggles
		// between them, and off survives a reload.
		Assert.Equal((0f, "off", 2), (C<AudioSource>("MMSound").volume, C<Image>("On").sprite.name, Pref("MusicControl")));
		Do("load MainMenu");
		Assert.Equal((0f, "off"), (C<AudioSource>("MMSound").volume, C<Image>("On").sprite.name));
		Do("click Settings RightButtonMusic");
		Assert.Equal((1f, "On", 1), (C<AudioSource>("MMSound").volume, C<Image>("On").sprite.name, Pref("MusicControl")));
	}

	[Fact]
	public void SpeedUnit()
	{
		Do("load MainMenu", "click Settings LeftButtonMatrics");
		// MatricsControl 2 shows kmh and 1 shows mph.
		Assert.Equal((2, "kmh"), (Pref("MatricsControl"), C<Image>("Matrics").sprite.name));
		Do("click Settings RightButtonMatrics");
		Assert.Equal((1, "mph"), (Pref("MatricsControl"), C<Image>("Matrics").sprite.name));
	}

	[Fact]
	public void MenuCameras()
	{
		Do("load MainMenu", "click MainCamera move_2", "frames 30");
		// move_2 brings the camera within 0.1 of SecondPos in half a second.
		Assert.True((O("MainCamera").transform.position - O("SecondPos").transform.position).magnitude < 0.1f);
		Do("load BusSelection", "click MainCamera LeftBtnmoveclick", "frames 60");
		Assert.Equal(4, FlyCam.away);
		Assert.Equal(3, O("MainCamera").transform.position.y);
		Assert.InRange(O("MainCamera").transform.position.x, 25, 32);
		Do("load LevelSelection", "click MainCamera LeftBtnmoveclick", "frames 1");
		Assert.Equal(6, MoveCamera.away);
		Assert.Equal(3, O("MainCamera").transform.position.y);
		// The right button lifts the camera to y 4 and turns it to Stop1: its forward vector must
		// lie within 0.01 of the unit vector toward Stop1.
		Do("click MainCamera RightBtnmoveclick", "frames 1");
		Assert.Equal(4, O("MainCamera").transform.position.y);
		Transform view = O("MainCamera").transform;
		Vector3 toStop = O("Stop1").transform.position - view.position;
		Assert.True((view.rotation * Vector3.forward - toStop * (1 / toStop.magnitude)).magnitude < 0.01f);
	}
}
