/*
 * Covers the start of the game and the home screen. Some tests record the order of scene loads
 * through Player.sceneLoaded, and others check the promotion, sound and language settings, the
 * shop and the Play and Back buttons. Settings are checked across a second Game.Start:
 * Player.Reset drops PlayerPrefs held in memory, but the same save folder is reused, so only
 * values written to the file come back.
 */
using System.Collections.Generic;
using System.Linq;
using PRIDALIN;
using PRIDALIN.Ads;
using UnityEngine;
using Xunit;

// The start and the home screen.
public class HomeTests
{
	[Fact]
	public void StartGoesThroughSceneZeroToTheSalonWithAlertNotificationCameraAndTitleVoice()
	{
		using (Game game = new Game())
		{
			List<string> scenes = new List<string>();
			// Subscribed just around Start and removed after, because the event is static and
			// would keep collecting loads after this test.
			Player.sceneLoaded += scenes.Add;
			game.Start();
			Player.sceneLoaded -= scenes.Add;
			Assert.Equal(new[] { "Start", "salon_game" }, scenes);
			Assert.Equal("Promoted Game", Game.Find("PRIDALINStartAlert_Title_Text").GetComponent<TextMesh>().text);
			Assert.EndsWith(": Be beautiful, Look Beautiful..!", PRIDALINAndroidNotification.Instance.scheduled.Last());
			Assert.Equal("titleSound", Game.Clip(game.Sound.Vocal_AudioSource));
			// The camera goes round StartPath again and again.
			Host.Run(6);
			Vector3 before = game.Home.mainCam.transform.position;
			Host.Run(0.5f);
			Assert.NotEqual(before, game.Home.mainCam.transform.position);
		}
	}

	[Fact]
	public void SalonOpenedWithoutThePromotionGoesToSceneZeroFirst()
	{
		using (Game game = new Game())
		{
			List<string> scenes = new List<string>();
			Player.sceneLoaded += scenes.Add;
			// Opening the salon scene directly makes three loads, because it detours through Start
			// and comes back.
			game.Start(1);
			Player.sceneLoaded -= scenes.Add;
			Assert.Equal(new[] { "salon_game", "Start", "salon_game" }, scenes);
			Assert.NotNull(Game.Find("PRIDALINStartAlert"));
		}
	}

	[Fact]
	public void PromotionRunsAtGameStartThenAtHomeScreenAndNeitherWithAdsRemoved()
	{
		using (Game game = new Game())
		{
			game.Start();
			Assert.NotNull(Game.Find("PRIDALINStartAlert"));
			Assert.DoesNotContain("Promotion: home screen", game.log);
			// Loading salon_game again counts as reaching the home screen, and only then is the
			// home-screen promotion logged.
			Application.LoadLevel("salon_game");
			Host.Run(0.5f);
			Assert.Contains("Promotion: home screen", game.log);

			game.log.Clear();
			// Set before the second Start, so neither promotion appears; Game.Dispose clears the
			// flag afterwards.
			PRIDALINAdmanager.Instance.IsAdRemoved = true;
			game.Start();
			Assert.Null(Game.Find("PRIDALINStartAlert"));
			Application.LoadLevel("salon_game");
			Host.Run(0.5f);
			Assert.DoesNotContain("Promotion: home screen", game.log);
		}
	}

	[Fact]
	public void SoundTogglesAreSavedAndReadBackOnTheNextStart()
	{
		using (Game game = new Game())
		{
			game.Start();
			Host.Tap("SoundBtn");
			Assert.Equal(0, AudioListener.volume);
			Assert.Equal(0, PlayerPrefs.GetInt("sound_is"));
			Assert.Equal("soundOffMat", Game.Find("SoundBtn").GetComponent<Renderer>().sharedMaterial.name);

			// After this restart, PlayerPrefs reads the file in the same save folder, so the 0
			// read back proves the toggle was saved, not just held in memory.
			game.Start();
			Assert.False(game.Sound.SoundON);
			Assert.Equal(0, AudioListener.volume);
			Assert.Equal("soundOffMat", Game.Find("SoundBtn").GetComponent<Renderer>().sharedMaterial.name);
			game.ToRoom();
			Assert.Equal("soundOff", Game.Texture("VolumeBtn"));
			Host.Tap("VolumeBtn");
			Assert.Equal(1, AudioListener.volume);
			Assert.Equal("soundOn", Game.Texture("VolumeBtn"));
			Assert.Equal(1, PlayerPrefs.GetInt("sound_is"));
		}
	}

	[Fact]
	public void PickedLanguageChangesTheTitleAndTheNotificationAndIsKept()
	{
		using (Game game = new Game())
		{
			game.Start();
			Host.Tap("LocalizationBtn");
			Assert.NotNull(Game.Find("Languages"));
			Host.Tap("French");
			Assert.Null(Game.Find("Languages"));
			Assert.Equal("title_French", Game.Texture("TitleBtn"));

			// The language survives the restart in the same way, and it also changes the
			// notification text scheduled at start.
			game.Start();
			Assert.Equal(PRIDALINLocalizationController.Language.French, PRIDALINLocalizationController.GetSelectedLanguage);
			Assert.Equal("title_French", Game.Texture("TitleBtn"));
			Assert.EndsWith(": Sois belle, sois rayonnante..!", PRIDALINAndroidNotification.Instance.scheduled.Last());
		}
	}

	[Fact]
	public void ShopGoesBackHomeOrBackToTheCliparts()
	{
		using (Game game = new Game())
		{
			game.Start();
			Host.Tap("ShopBtn");
			Assert.NotNull(Game.Find("shopUI"));
			Assert.Null(Game.Find("homeUI"));
			Host.Tap("CancelBtn");
			Assert.NotNull(Game.Find("homeUI"));
			Host.Tap("ShopBtn");
			Host.Tap("CloseShop");
			Assert.Null(Game.Find("shopUI"));
			Assert.NotNull(Game.Find("homeUI"));

			game.ToClipart();
			// A clip-art lock opens the shop, and leaving it returns to the clip-art view rather
			// than home. When ClipartPurchased is set before CloseShop, the lock is gone
			// afterwards.
			Host.Tap("lock0");
			Assert.NotNull(Game.Find("shopUI"));
			Host.Tap("CancelBtn");
			Assert.NotNull(Game.Find("clipartView"));
			Assert.NotNull(Game.Find("lock0"));
			Host.Tap("lock0");
			AdsUIManager.ClipartPurchased = true;
			Host.Tap("CloseShop");
			Assert.NotNull(Game.Find("clipartView"));
			Assert.Null(Game.Find("homeUI"));
			Assert.Null(Game.Find("lock0"));
		}
	}

	[Fact]
	public void PlayShowsTheLevelScreenAfterASecondAndBackResetsTheOutfit()
	{
		using (Game game = new Game())
		{
			game.Start();
			Host.Tap("PlayBtn");
			// Input stays off for a second after Play, so the ShopBtn tap in that time opens
			// nothing.
			Assert.False(InputX.enabled);
			Host.Tap("ShopBtn");
			Assert.Null(Game.Find("shopUI"));
			Assert.Null(Game.Find("levelUI"));
			Host.Run(1);
			Assert.True(InputX.enabled);
			Assert.NotNull(Game.Find("levelUI"));
			Assert.Null(Game.Find("homeUI"));

			// BackBtn resets the outfit: top goes back to 11 and hair to 0.
			DressUPManager.SetTop(3);
			DressUPManager.hair = 4;
			Host.Tap("BackBtn");
			Assert.NotNull(Game.Find("homeUI"));
			Assert.Equal(new[] { 11, 0 }, new[] { DressUPManager.top, DressUPManager.hair });
			game.ToLevelScreen();
			// Escape on the level screen does what BackBtn does.
			Host.Key(KeyCode.Escape);
			Assert.NotNull(Game.Find("homeUI"));
			Assert.Null(Game.Find("levelUI"));
		}
	}
}
