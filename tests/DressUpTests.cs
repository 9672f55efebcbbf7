/*
 * Drives the dress-up room end to end. Each test makes a Game, starts it through its scenes and
 * reaches the room by Game.ToRoom or the DressUpBtn. It then alternates Host taps and key presses
 * on named objects with runs of simulated seconds, or single Player.Frame calls where a peak must
 * be caught between frames. It checks the scene name, objects found by name, material textures,
 * audio clip names and the static DressUPManager outfit fields. The seconds passed to Host.Run
 * decide where in the room's timed sequences each assertion lands. Disposing the Game fails the
 * test if any exception was logged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The dress-up room.
public class DressUpTests
{
	/// <summary>
	/// Looked up on each use rather than stored, so it follows whatever room the latest scene load
	/// built.
	/// </summary>
	static DressUpScript Room { get { return Object.FindObjectOfType<DressUpScript>(); } }

	/// <summary>
	/// Taps the named object, then lets the given seconds pass so the move or menu it starts can
	/// play out before the next check.
	/// </summary>
	static void Visit(string furniture, float seconds)
	{
		Host.Tap(furniture);
		Host.Run(seconds);
	}

	[Fact]
	public void DressUpBtnLoadsTheRoomWithItsTourAndTheSavedOutfit()
	{
		using (Game game = new Game())
		{
			game.Start();
			// Set before entering, so the room has to show this outfit when it loads. 11 is the
			// value these fields hold when nothing of that kind is worn, as the none button and
			// the one-piece checks below show. So dress 11, top 2 and bottom 4 must give Top2 and
			// Bottom4 and no OnePiece0.
			DressUPManager.dress = 11;
			DressUPManager.top = 2;
			DressUPManager.bottom = 4;
			game.ToLevelScreen();
			Host.Tap("DressUpBtn");
			Host.Run(1);
			Assert.Equal("Final_Scene", Player.scene);
			Host.Run(1);
			Assert.Equal("enterScreenVocal", Game.Clip(game.Sound.Vocal_AudioSource));
			Assert.NotNull(Game.Find("Top2"));
			Assert.NotNull(Game.Find("Bottom4"));
			Assert.Null(Game.Find("OnePiece0"));
			Host.Run(12);
			// A y component above 0.9 means the door has turned more than about 128 degrees about
			// y, since sin(64°) ≈ 0.9. The identity check 1.5 s later means it has closed again.
			Assert.True(Room.mainDoor.rotation.y > 0.9f);
			Host.Run(1.5f);
			Assert.Equal(Quaternion.identity.w, Room.mainDoor.rotation.w);
			Visit("Wardrobe", 1);
			// While the tour runs, a wardrobe tap leaves her idle. After 15 more seconds user mode
			// is on and the same tap makes her walk.
			Assert.Equal("idle stand loop", Baby.animator.currentState);
			Host.Run(15);
			Assert.True(DressUpScript.isUserMode);
			// Precision 1 compares both values rounded to one decimal place.
			Assert.Equal(-2.2f, Room.mainCam.position.x, 1);
			Visit("Wardrobe", 1);
			Assert.Equal("walk cycle loop", Baby.animator.currentState);
		}
	}

	[Fact]
	public void EachPieceOfFurnitureOpensItsMenu()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.ToRoom();
			Visit("Wardrobe", 8);
			// While a menu is open, Find gives no MainCamera; BackBtn brings it back.
			Assert.Null(Game.Find("MainCamera"));
			Assert.NotNull(Game.Find("DressUpMenu"));
			Assert.Null(Game.Find("MakeUpMenu"));
			Assert.Equal("OnePiece0", Game.Texture("item0"));
			Assert.Equal(Quaternion.identity.w, Room.safeDoor.rotation.w);
			Host.Tap("BackBtn");
			Assert.NotNull(Game.Find("MainCamera"));
			Assert.Null(Game.Find("Items"));

			Visit("MakeUpTable", 5);
			Assert.NotNull(Game.Find("MakeUpMenu"));
			Assert.Equal("Hairband0", Game.Texture("item0"));
			Host.Key(KeyCode.Escape);

			Host.Tap("Drawer");
			float widest = 0;
			// Steps frame by frame, 420 frames or 7 s at 1/60, because the drawer opens to at
			// least 0.25 and shuts to at most 0.15 within that time. A single Run would only see
			// the end.
			for (int frame = 0; frame < 420; frame++)
			{
				Player.Frame();
				widest = Math.Max(widest, Room.drawer1.localPosition.z);
			}
			Assert.True(widest >= 0.25f);
			Assert.True(Room.drawer1.localPosition.z <= 0.15f);
			Assert.NotNull(Game.Find("DrawerMenu"));
			Assert.Equal("Shoes0", Game.Texture("item0"));
		}
	}

	[Fact]
	public void ChoosingKindsAndItemsDressesHerAndSavesIt()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.ToRoom();
			Visit("Wardrobe", 8);
			Host.Run(1);
			Host.Tap("Top");
			Assert.Equal("Top0", Game.Texture("item0"));
			Assert.Null(Game.Find("NoneBtn"));
			Assert.StartsWith("top", Game.Clip(game.Sound.Vocal_AudioSource));
			Host.Run(0.5f);
			Assert.True(Game.Find("Top").transform.localScale.x > 1);
			Host.Tap("item3");
			Assert.NotNull(Game.Find("Top3"));
			Assert.NotNull(Game.Find("Bottom0"));
			Assert.Null(Game.Find("OnePiece0"));
			// Choosing top 3 sets dress to 11 and gives bottom 0, so Bottom0 appears with it.
			Assert.Equal(new[] { 11, 3, 0 }, new[] { DressUPManager.dress, DressUPManager.top, DressUPManager.bottom });
			Assert.True(Room.babyController.pickUpParticle.isPlaying);
			Host.Run(1);
			Host.Tap("Bottom");
			Host.Tap("item5");
			Assert.Equal(5, DressUPManager.bottom);
			Host.Run(1);
			Host.Tap("Top");
			Assert.Equal("bottom0", Game.Clip(game.Sound.Vocal_AudioSource));
			Assert.Equal(0, Game.Effect(Game.Find("BackBtn"), "_Effect"));
			Host.Tap("OnePiece");
			Host.Tap("item2");
			Assert.NotNull(Game.Find("OnePiece2"));
			Assert.Null(Game.Find("Top3"));
			// A one-piece clears top and bottom to 11, and BackBtn's _Effect goes from 0 to 0.3
			// until ResetBtn brings it back to 0.
			Assert.Equal(new[] { 2, 11, 11 }, new[] { DressUPManager.dress, DressUPManager.top, DressUPManager.bottom });
			Assert.Equal(0.3f, Game.Effect(Game.Find("BackBtn"), "_Effect"));

			// The fourth item brings praise and a smile.
			Host.Run(1.5f);
			Host.Tap("item4");
			Assert.StartsWith("appreciation", Game.Clip(game.Sound.Vocal_AudioSource));
			// Shape 2 is the one Smile drives, as the faces test shows.
			Assert.True(BabyExpression.Instance.skinnedMeshRenderer.GetBlendShapeWeight(2) > 0);
			Host.Tap("ResetBtn");
			Assert.Equal(0, Game.Effect(Game.Find("BackBtn"), "_Effect"));

			// Optional kinds show the none button; it takes the item off.
			Host.Key(KeyCode.Escape);
			Visit("MakeUpTable", 5);
			Assert.NotNull(Game.Find("NoneBtn"));
			Host.Tap("Hair");
			Assert.Null(Game.Find("NoneBtn"));
			Host.Tap("item6");
			Assert.Equal(6, DressUPManager.hair);
			Host.Tap("Necklace");
			Assert.NotNull(Game.Find("NoneBtn"));
			Host.Tap("item7");
			Host.Tap("NoneBtn");
			Assert.Equal(11, DressUPManager.necklace);
			Assert.Null(Game.Find("Necklace7"));
		}
	}

	[Fact]
	public void RoomGoesBackIdlesSparklesAndReappliesTheMenuAfterTheShop()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.ToRoom();
			HashSet<string> idles = new HashSet<string>();
			float sad = 0;
			int sparkles = 0;
			float last = 0;
			// Each particle system's time falls back when it restarts. So the smallest of the
			// three times dropping marks one new sparkle, and 14 to 16 drops in 3600 frames (60 s)
			// is about one every 4 s.
			ParticleSystem[] furniture = { Room.dressUpParticleIn, Room.drawerParticleIn, Room.makeUpParticleIn };
			for (int frame = 0; frame < 60 * 60; frame++)
			{
				Player.Frame();
				idles.Add(Baby.animator.currentState);
				// Shape 5 is the one Sad drives; she must reach full sadness at least once in the
				// minute.
				sad = Math.Max(sad, BabyExpression.Instance.skinnedMeshRenderer.GetBlendShapeWeight(5));
				float newest = Math.Min(furniture[0].time, Math.Min(furniture[1].time, furniture[2].time));
				if (newest < last) sparkles++;
				last = newest;
			}
			Assert.Superset(new HashSet<string> { "turning hands left-right 0", "frames 1 0", "Take 001" }, idles);
			Assert.Equal(100, sad);
			Assert.InRange(sparkles, 14, 16);

			Visit("Drawer", 7);
			// Counted before the shop, so closing it must log Shoes exactly once more, showing the
			// drawer menu was applied again.
			int shoes = game.log.FindAll(line => line == "Shoes").Count;
			Host.Tap("ShopBtn");
			Assert.NotNull(Game.Find("ShopScreen"));
			Host.Tap("CloseShop");
			Assert.Null(Game.Find("ShopScreen"));
			Assert.Equal(shoes + 1, game.log.FindAll(line => line == "Shoes").Count);
			Host.Key(KeyCode.Escape);
			Assert.NotNull(Game.Find("MainCamera"));
			Assert.Equal("Final_Scene", Player.scene);
			// The first Escape only leaves the menu. The second one leaves the room for the level
			// screen of salon_game.
			Host.Key(KeyCode.Escape);
			Host.Run(0.5f);
			Assert.Equal("salon_game", Player.scene);
			Assert.NotNull(Game.Find("levelUI"));
			Assert.Null(Game.Find("homeUI"));
			Assert.True(game.Home.draggables[0].activeSelf && !game.Home.draggables[3].activeSelf);
			Assert.Equal("mainBG", Game.Clip(game.Sound.BG_AudioSource));
		}
	}

	[Fact]
	public void FacesBlinkAndHoldOneExpressionAtATime()
	{
		using (Game game = new Game())
		{
			// Starts at scene index 2, going straight to a scene with the face.
			game.Start(2);
			SkinnedMeshRenderer face = BabyExpression.Instance.skinnedMeshRenderer;
			float blink = 0;
			// Over 240 frames (4 s), the blink shape must reach 100 at least once.
			for (int frame = 0; frame < 4 * 60; frame++)
			{
				Player.Frame();
				blink = Math.Max(blink, face.GetBlendShapeWeight(0));
			}
			Assert.Equal(100, blink);
			Action<float>[] expressions = { BabyExpression.Instance.Smile, BabyExpression.Instance.Angry, BabyExpression.Instance.Happy, BabyExpression.Instance.Sad };
			// Expressions map in order to shapes 2 to 5. Starting the next one clears the current
			// one, and 1.5 s later the next one, started with 1, is back at 0 too.
			for (int i = 0; i < 4; i++)
			{
				expressions[i](1);
				Host.Run(0.3f);
				Assert.Equal(100, face.GetBlendShapeWeight(2 + i));
				expressions[(i + 1) % 4](1);
				Host.Run(1.5f);
				Assert.Equal(0, face.GetBlendShapeWeight(2 + i));
				Assert.Equal(0, face.GetBlendShapeWeight(2 + (i + 1) % 4));
			}
		}
	}
}
