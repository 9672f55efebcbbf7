/*
 * The salon tests play the salon flow through the game's own helpers. They enter from the level
 * screen, work the hair tools in order, pick an accessory on the carousel, and return to the level
 * screen. Each step is checked through the Home object's flags, the blend-shape weights, the
 * progress bar material, parenting and positions, and the clips the sound sources hold.
 */
using PRIDALIN;
using UnityEngine;
using Xunit;

// The salon.
public class SalonTests
{
	[Fact]
	public void SalonBtnWalksTheGirlInAndShowsTheTools()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.ToLevelScreen();
			Host.Tap("SalonBtn");
			// The vocal clip is set on the tap itself; the door is at 270 after 5 seconds and back
			// at 0 after 30 in all.
			Assert.Equal("timeToVisitSalon", Game.Clip(game.Sound.Vocal_AudioSource));
			Host.Run(5);
			Assert.Equal(270, game.Home.door1.localEulerAngles.y, 1);
			Host.Run(25);
			Assert.Equal(0, game.Home.door1.localEulerAngles.y, 1);
			Assert.Equal(0, game.Home.chair1.localEulerAngles.y, 1);
			Assert.Equal(180, game.Home.chair2.localEulerAngles.y, 1);
			// By the end the girl is parented to the wash chair, in the sitting state, and the
			// shampoo tool has appeared.
			Assert.Equal(game.Home.chairForHairWash, Baby.transform.parent);
			Assert.Equal("sitting on chair", Baby.animator.currentState);
			Assert.NotNull(Game.Find("ShampooDragObj"));
			Assert.Equal("applyShampoo", Game.Clip(game.Sound.Vocal_AudioSource));
		}
	}

	[Fact]
	public void EachToolDraggedOntoTheHairDoesItsStep()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.ToSalonTools();
			SkinnedMeshRenderer hair = game.Home.hairBlendShape;
			Renderer bar = game.Home.MainProgressBar.GetComponent<Renderer>();
			game.Drag("ShampooDragObj", 1);
			Assert.NotNull(Game.Find("shampooDrop"));
			Host.Run(1.5f);
			Assert.Null(Game.Find("ShampooDragObj"));
			Assert.Equal("rubItWell", Game.Clip(game.Sound.Vocal_AudioSource));
			// The sponge step only follows once the shampoo drop is gone; finishing it sets
			// shampooDoneCompletely and brings out the shower.
			game.Drag("sponge", 1.5f);
			Assert.True(game.Home.shampooDoneCompletely);
			Assert.NotNull(Game.Find("shower"));

			// A tool let go before its step ends goes back to where it was.
			Vector3 showerAt = Game.Find("shower").transform.position;
			game.Drag("shower", 2);
			Assert.Equal(showerAt, Game.Find("shower").transform.position);
			// The shorter shower drag leaves the wash blend shape and the bar's _CutOff only
			// partly advanced. The longer one takes the weight to 100 and the cutoff to 0, and
			// removes the shower.
			Assert.InRange(hair.GetBlendShapeWeight(0), 10, 90);
			Assert.InRange(bar.sharedMaterial.GetFloat("_CutOff"), 0.1f, 0.9f);
			game.Drag("shower", 6);
			Assert.True(hair.GetBlendShapeWeight(0) >= 100);
			Assert.Null(Game.Find("shower"));
			Assert.Equal(0, bar.sharedMaterial.GetFloat("_CutOff"));
			Assert.True(game.Home.waterFallingParticles.gameObject.activeSelf);
			Assert.Equal("dryMyHair", Game.Clip(game.Sound.Vocal_AudioSource));

			game.Drag("hairdryer", 7);
			Assert.True(hair.GetBlendShapeWeight(1) >= 100);
			Assert.True(game.Home.dryerDone);
			// Seven seconds after drying, the wet shape (blend shape 0) is back to 0.
			Host.Run(7);
			Assert.Equal(0, hair.GetBlendShapeWeight(0));
			Host.Tap("NextBtn");
			Host.Run(9);
			Assert.Equal(game.Home.chairForHairCut, Baby.transform.parent);
			Assert.Equal("needNewHairStyle", Game.Clip(game.Sound.Vocal_AudioSource));
			game.Drag("scissor2", 7);
			// The haircut fills blend shape 2 and brings the dryer shape (1) down to 0.5 or less.
			Assert.True(hair.GetBlendShapeWeight(2) >= 100);
			Assert.True(hair.GetBlendShapeWeight(1) <= 0.5f);
			Host.Run(4);
			Assert.Equal("Clean Dust Pos", Baby.animator.currentState);
			// The third argument names the target for the dust brush; once it is done, zaduTop
			// must have stopped between x 60.7 and 62.5.
			game.Drag("ZaduTop", 7, "hairDust");
			Assert.True(game.Home.zaduDone);
			Assert.InRange(game.Home.zaduTop.position.x, 60.7f, 62.5f);
			Host.Run(10);
			Assert.NotNull(Game.Find("clipartView"));
		}
	}

	[Fact]
	public void CarouselPicksOnlyTheItemInFrontThenConfirmsAndDances()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.ToClipart();
			Host.Tap("clipart2");
			// Tapping an item that is not in front does nothing, so neither the accessory nor
			// NextBtn appears.
			Assert.Null(Game.Find("accessory2"));
			Assert.Null(Game.Find("NextBtn"));
			Host.Tap("nextBtnClipart");
			Host.Tap("nextBtnClipart");
			Host.Tap("nextBtnClipart");
			Host.Tap("previousBtnClipart");
			Host.Run(1);
			// Three next taps and one previous tap, plus a second to settle, should leave the
			// center at 270 + 72 degrees.
			Assert.Equal(270 + 72, Arrange.Instance.CenterPoint.localEulerAngles.y, 1);
			Host.Tap("clipart2");
			Assert.NotNull(Game.Find("accessory2"));
			Host.Tap("clipart0");
			// Once an accessory is chosen, tapping another item does not remove it.
			Assert.NotNull(Game.Find("accessory2"));
			// Escape closes the carousel and marks the clipart done; NextBtn then starts the dance
			// with its own background clip.
			Host.Key(KeyCode.Escape);
			Assert.True(game.Home.clipartCompleted);
			Assert.Null(Game.Find("clipartView"));
			Host.Tap("NextBtn");
			Assert.Equal("dance4", Baby.animator.currentState);
			Assert.Equal("dance1", game.Home.extraGirl.currentState);
			Assert.Equal("extraBG", Game.Clip(game.Sound.BG_AudioSource));
			Assert.NotNull(Game.Find("dancingBG"));
		}
	}

	[Fact]
	public void LevelBtnPutsTheSalonBackToItsFirstStep()
	{
		using (Game game = new Game())
		{
			game.Start();
			game.ToSalonTools();
			game.Drag("ShampooDragObj", 1);
			Host.Run(1.5f);
			game.Drag("sponge", 1.5f);
			game.Drag("shower", 3);
			Host.Tap("LevelBtn");
			Host.Run(1);
			Assert.NotNull(Game.Find("levelUI"));
			Assert.Null(Game.Find("salonUI"));
			// Going back to the level screen clears the step flags, the wash blend shape and the
			// girl's parent and position. It also turns the wash chair back to 180, shows only the
			// first tool at its start point and restores the main background clip.
			Assert.False(game.Home.shampooBottleDone || game.Home.shampooDoneCompletely || game.Home.playArea);
			Assert.Equal(0, game.Home.hairBlendShape.GetBlendShapeWeight(0));
			Assert.Null(Baby.transform.parent);
			Assert.Equal(new Vector3(-1.45f, 0, 12.83f), Baby.transform.position);
			Assert.Equal(180, game.Home.chairForHairWash.localEulerAngles.y, 1);
			Assert.True(game.Home.draggables[0].activeSelf);
			Assert.False(game.Home.draggables[1].activeSelf || game.Home.draggables[3].activeSelf);
			Assert.Equal(new Vector3(60, -1.99f, -5.3f), game.Home.draggables[0].transform.position);
			Assert.Equal("mainBG", Game.Clip(game.Sound.BG_AudioSource));

			// The salon plays through again from its first step.
			Host.Tap("SalonBtn");
			Host.Run(30);
			game.Drag("ShampooDragObj", 1);
			Host.Run(1.5f);
			// The sponge shows up again after the shampoo, so the step order restarted from the
			// beginning.
			Assert.NotNull(Game.Find("sponge"));
		}
	}
}
