/*
 * Checks the title, options and store scenes, the audio object that lives across loads, and the
 * PlayerPrefs the game writes and reads. Each power-up duration is 10 seconds plus its bonus pref.
 * Bonuses of 4, 6 and 2 give 14, 16 and 12, and a bought bonus of 2 shows as 12. Store tests
 * credit Moonbeams through Unibiller before typing, then read the balances, prefs, counters and
 * the plate animator's triggers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : CGameTest
{
	[Fact]
	public void BootWritesThePrefsAddsTheBonusesAndLoadsTitle()
	{
		// A fresh boot writes each key as 0, so the check fails both on a missing key and on a
		// nonzero one. The key names the failing assertion.
		foreach (string strKey in new[] { "HighSpeed", "BestTime", "ShieldBonus", "SlowDownBonus", "MagnetBonus", "AdFree" })
			Assert.True(PlayerPrefs.HasKey(strKey) && PlayerPrefs.GetInt(strKey) == 0, strKey);
		Assert.Contains("Unibill: billing initialised", Debug.Lines);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.True(Audio.isPlaying);
		Assert.Equal("TitleScene", Audio.clip.name);

		Boot("ShieldBonus=4", "SlowDownBonus=6", "MagnetBonus=2");
		Assert.Equal(new[] { 14, 16, 12 }, new[] { Variables.PowerUpStatistics.ShieldDuration, Variables.PowerUpStatistics.TimeDuration, Variables.PowerUpStatistics.MagnetDuration });
	}

	[Fact]
	public void TheAudioLastsThroughLoadsAndPlaysEachScenesMusicAndEffects()
	{
		// The same AudioSource must survive the scene load, with its clip switched to the level
		// music.
		AudioSource objAudio = Audio;
		Type("Play");
		Assert.Same(objAudio, Audio);
		Assert.Equal("LevelScene", Audio.clip.name);

		Audio.Stop();
		foreach (EAudio objClip in new[] { EAudio.Play, EAudio.Collision, EAudio.Collectible, EAudio.TitleScene, EAudio.LevelScene })
			Find<BAudio>("Audio").PlaySFX(objClip);
		Assert.Equal(new[] { "Play", "Collision", "Collectible", "TitleScene", "LevelScene" }, Audio.OneShots);
	}

	[Fact]
	public void MusicOffPlaysNoMusicOnLoadAndSoundOffNoEffect()
	{
		Boot("Music=0", "Sound=0");
		Assert.False(Audio.isPlaying);

		// With Sound=0 this effect must not reach OneShots, even though it is played directly on
		// the component.
		Find<BAudio>("Audio").PlaySFX(EAudio.Play);
		Type("Play");
		Assert.False(Audio.isPlaying);
		Assert.Empty(Audio.OneShots);
	}

	[Fact]
	public void TheTitleButtonsLoadTheirScenes()
	{
		foreach (string strScene in new[] { "Options", "Store", "Leaderboard" })
		{
			Type(strScene);
			Assert.Equal(strScene, Application.loadedLevelName);
			Type("Back");
			Assert.Equal("Title", Application.loadedLevelName);
		}
		Type("Play");
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsToggleMusicAndSoundsAndKeepThemToTheNextStart()
	{
		Type("Options", "Music", "Sounds");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(Color.grey, Find<Image>("Music").color);
		Assert.Equal(Color.grey, Find<Image>("Sounds").color);
		Assert.False(Audio.isPlaying);

		Type("Music");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(Color.white, Find<Image>("Music").color);
		Assert.True(Audio.isPlaying);

		// Boots on the same prefs file instead of a new one, so the toggles must come back from
		// what the game saved.
		CLightRun.Boot(PrefsFile);
		Type("Options");
		Assert.Equal(Color.white, Find<Image>("Music").color);
		Assert.Equal(Color.grey, Find<Image>("Sounds").color);
	}

	[Fact]
	public void TheStoreShowsBalanceDurationsAndHidesRemoveAdsOnceAdFree()
	{
		Boot("ShieldBonus=2", "AdFree=1");
		Unibiller.CreditBalance("Moonbeams", 7);
		Type("Store");

		// The shield counter reads 12 from its bonus of 2, while the other durations stay at 10.
		Assert.Equal(new[] { "7", "12", "10", "10" }, new[] { "MoonbeamCounter", "ShieldCounter", "SlowDownCounter", "MagnetCounter" }.Select(strText => Find<Text>(strText).text));
		Assert.Null(GameObject.Find("RemoveAdsImage"));
	}

	[Fact]
	public void StorePurchasesAddTwoSecondsAndRemoveAdsOnlyOnce()
	{
		// 22 Moonbeams less three purchases leaves 7, and each purchase lifts its bonus pref from
		// 0 to 2.
		Unibiller.CreditBalance("Moonbeams", 22);
		Type("Store", "Shield", "SlowDown", "Magnet");
		Assert.Equal(new[] { 12, 12, 12 }, new[] { "ShieldBonus", "SlowDownBonus", "MagnetBonus" }.Select(strKey => 10 + PlayerPrefs.GetInt(strKey)));
		Assert.Equal(new[] { 12, 12, 12 }, new[] { Variables.PowerUpStatistics.ShieldDuration, Variables.PowerUpStatistics.TimeDuration, Variables.PowerUpStatistics.MagnetDuration });
		Assert.Equal(new[] { "12", "12", "12", "7" }, new[] { "ShieldCounter", "SlowDownCounter", "MagnetCounter", "MoonbeamCounter" }.Select(strText => Find<Text>(strText).text));

		// The first RemoveAds takes the balance from 7 to 2. The second debits nothing, and no
		// PurchaseStarted is triggered.
		Type("RemoveAds", "RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("AdFree"));
		Assert.Null(GameObject.Find("RemoveAdsImage"));
		Assert.Equal(2, Unibiller.GetCurrencyBalance("Moonbeams"));
		Assert.Empty(Find<Animator>("PurchaseMoonbeamsPlate").Triggers);
	}

	[Fact]
	public void TooFewMoonbeamsStartAPurchaseAndDebitNothing()
	{
		// With 4 Moonbeams neither purchase goes through. Each fires PurchaseStarted on the plate
		// instead, and the balance and prefs stay as they were.
		Unibiller.CreditBalance("Moonbeams", 4);
		Type("Store", "Shield", "RemoveAds");

		Assert.Equal(new[] { "PurchaseStarted", "PurchaseStarted" }, Find<Animator>("PurchaseMoonbeamsPlate").Triggers);
		Assert.Equal(4, Unibiller.GetCurrencyBalance("Moonbeams"));
		Assert.Equal(0, PlayerPrefs.GetInt("ShieldBonus"));
		Assert.Equal(0, PlayerPrefs.GetInt("AdFree"));
	}

	[Fact]
	public void BuyingMoonbeamsIsNotPaidAndShowsTheBalance()
	{
		Unibiller.CreditBalance("Moonbeams", 3);
		Type("Store");
		// Blanking the counter shows that the purchase redraws it from the balance, which stays at
		// 3.
		Find<Text>("MoonbeamCounter").text = "";
		Type("Moonbeams100");

		Assert.Equal(3, Unibiller.GetCurrencyBalance("Moonbeams"));
		Assert.Equal(new[] { "PurchaseComplete" }, Find<Animator>("PurchaseMoonbeamsPlate").Triggers);
		Assert.Equal("3", Find<Text>("MoonbeamCounter").text);
	}
}
