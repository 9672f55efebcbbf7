/*
 * Each test builds a fresh game inside a using block and drives it only through the Host helpers:
 * taps, keys, pointer moves and timed Run steps. The assertions then read back scales, positions,
 * logs and material values. The tests cover the start alert, the scripted button, the lightmap
 * tool for skinned meshes, the drag, rotate and reposition helpers, the pulsing room buttons, and
 * the web-service demo with its scene loads. Before the checks, a test either starts the whole
 * game or loads a small scene built in a lambda.
 */
using System.Collections.Generic;
using System.Globalization;
using PRIDALIN;
using PRIDALIN.Ads;
using PRIDALIN.Promotion;
using UnityEngine;
using Xunit;

// The parts the scenes and scripts use.
public class PartsTests
{
	/// <summary>
	/// Makes the named object at the given position and adds an orthographic camera, so
	/// screen-to-world conversions in the drag tests are linear.
	/// </summary>
	static Camera Camera(string name, float x, float y, float z)
	{
		Camera camera = Scenes.Make(name, null, x, y, z).AddComponent<Camera>();
		camera.orthographic = true;
		return camera;
	}

	[Fact]
	public void StartAlertShowsClosesActsWrapsAndStaysAlone()
	{
		using (Game game = new Game())
		{
			game.Start();
			PRIDALINStartAlert alert = PRIDALINStartAlert.Instance;
			Assert.Equal("A new game is out.\n Play it free today.\n", alert.Message.text);
			Assert.Equal("Download", alert.Yes.text);
			Assert.Equal(0.8f, alert.TitleRenderer.sharedMaterial.color.r);
			Assert.False(PRIDALINAdmanager.Instance.adsShown);
			// Runs half a second so the alert can take taps before No is pressed; the No tap is
			// what sets adsShown.
			Host.Run(0.5f);
			Host.Tap("PRIDALINStartAlert_No_Btn");
			Assert.True(PRIDALINAdmanager.Instance.adsShown);
			Host.Run(1);
			Assert.Null(Game.Find("PRIDALINStartAlert"));

			// The asserted text is the fixed prompt, not backGroundMessage, so showing the alert
			// with new data replaces the start message.
			alert.Show(new AlertData { gameName = "Short", backGroundMessage = "Hi", url = "https://example.com/short" });
			Assert.True(alert.gameObject.activeSelf);
			Assert.Equal("FREE for Limited Time!!\nDownload Now?", alert.Message.text);
			Host.Run(1.5f);
			Host.Tap("PRIDALINStartAlert_Yes_Btn");
			Assert.Contains("OpenURL https://example.com/short", game.log);

			TextMesh text = Scenes.Make("text", null).AddComponent<TextMesh>();
			Scenes.Look<MeshRenderer>(text.gameObject);
			text.text = "aa bb cc";
			// With a 0.45 width limit, "aa bb cc" wraps after each word and keeps the trailing
			// space before each newline.
			alert.SetText(text, 0.45f);
			Assert.Equal("aa \nbb \ncc", text.text);

			GameObject second = Scenes.Make("second", null);
			second.AddComponent<PRIDALINStartAlert>();
			// A second alert removes its own component after one short step, so Instance still
			// points at the first alert.
			Host.Run(0.1f);
			Assert.Null(second.GetComponent<PRIDALINStartAlert>());
			Assert.Equal(alert, PRIDALINStartAlert.Instance);
		}
	}

	[Fact]
	public void TestButtonScalesAndFiresItsActionOrMessage()
	{
		using (Game game = new Game())
		{
			TestButton button = null;
			game.Load(() =>
			{
				GameObject receiver = Scenes.Make("receiver", null);
				button = Scenes.Button(Scenes.Make("button", null), receiver.AddComponent<Test123>(), "printTest", "hello").GetComponent<TestButton>();
				button.targetScale = 1.2f;
			});
			button.OnMouseDown();
			Assert.Contains("hello", game.log);
			Host.Run(0.1f);
			// With targetScale 1.2, the button is past 1.1 after a tenth of a second, and returns
			// to exactly 1 within 0.2 seconds of mouse up.
			Assert.True(button.transform.localScale.x > 1.1f);
			button.OnMouseUp();
			Host.Run(0.2f);
			Assert.Equal(1, button.transform.localScale.x);

			button.argType = TestButton.ARGTYPE.Gameobject;
			button.method = "PrintGameObject";
			// In Click mode, mouse down alone logs nothing; the message is sent on
			// OnMouseUpAsButton, with the button's own object as the argument.
			button.triggerOn = TestButton.TriggerOn.Click;
			button.OnMouseDown();
			Assert.DoesNotContain("button", game.log);
			button.OnMouseUpAsButton();
			Assert.Contains("button", game.log);

			List<string> fired = new List<string>();
			button.actionIntArg = 4;
			// The int overload passes actionIntArg, logging "int 4". The later parameterless
			// SetAction takes over for the next FireEvent.
			button.SetAction((int number) => fired.Add("int " + number));
			button.FireEvent();
			button.SetAction(() => fired.Add("action"));
			button.FireEvent();
			Assert.Equal(new[] { "int 4", "action" }, fired);
			// With InputX disabled, a click no longer fires, so the list stays at its two entries.
			InputX.enabled = false;
			button.OnMouseUpAsButton();
			Assert.Equal(2, fired.Count);
		}
	}

	[Fact]
	public void LightmapToolBakesAssignsAndPatchesTheSkinnedMeshes()
	{
		// A device with comma decimals writes and reads the config with points all the same.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Switching to German culture checks that the config keeps point decimals, not commas.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		using (Game game = new Game())
		{
			AssignMeshFilterLightmapsToSkinMesh tool = null;
			SkinnedMeshRenderer skin = null;
			Mesh mesh = new Mesh();
			mesh.uv2 = new[] { new Vector2(1, 1) };
			game.Load(() =>
			{
				GameObject model = Scenes.Make("model", null);
				tool = model.AddComponent<AssignMeshFilterLightmapsToSkinMesh>();
				tool.lighmapTexture = new Texture2D(1, 1) { name = "lightmap" };
				skin = Scenes.Look<SkinnedMeshRenderer>(Scenes.Make("body", model.transform));
				skin.sharedMesh = mesh;
			});
			// PrepareForBake gives the skinned object a MeshRenderer and MeshFilter over the same
			// mesh, shows the renderer and hides the skin.
			tool.PrepareForBake();
			MeshRenderer baked = skin.GetComponent<MeshRenderer>();
			Assert.Equal(mesh, skin.GetComponent<MeshFilter>().sharedMesh);
			Assert.True(baked.enabled && !skin.enabled);
			baked.lightmapIndex = 2;
			baked.lightmapScaleOffset = new Vector4(0.5f, 0.5f, 0.25f, 0);
			tool.AssignToSkinMesh();
			Assert.Equal(2, skin.lightmapIndex);
			// One line per skinned mesh: the object name, then the four scale-offset numbers.
			Assert.Equal("body,0.5,0.5,0.25,0\n", tool.configData);
			tool.ShowSkinMesh();
			Assert.True(skin.enabled && !baked.enabled);
			tool.HideSkinMesh();
			Assert.True(!skin.enabled && baked.enabled);
			// DestroyExtra removes the helper renderer after a frame and turns the skin back on.
			tool.DestroyExtra();
			Host.Run(0.1f);
			Assert.Null(skin.GetComponent<MeshRenderer>());
			Assert.True(skin.enabled);

			Host.Run(5);
			// After the uv2 patch, (1, 1) with scale (0.5, 0.5) and offset (0.25, 0) gives
			// 1*0.5+0.25 = 0.75 and 1*0.5+0 = 0.5.
			Assert.Equal(new Vector3(0.75f, 0.5f, 0), (Vector3)mesh.uv2[0]);
			Assert.Equal("PRIDALIN/CustomLightmapShader", skin.sharedMaterial.shader.name);
			Assert.Equal("lightmap", skin.sharedMaterial.GetTexture("_Lightmap").name);
			tool.enabled = false;
			// Disabling the tool puts the uv2 values back to (1, 1).
			Assert.Equal(new Vector3(1, 1, 0), (Vector3)mesh.uv2[0]);
		}
		CultureInfo.CurrentCulture = culture;
	}

	[Fact]
	public void DragAndClickHelpersMoveTurnAndPlaceTheirObjects()
	{
		using (Game game = new Game())
		{
			Camera camera = null;
			GameObject box = null, held = null, turner = null;
			List<GameObject> placed = new List<GameObject>();
			game.Load(() =>
			{
				camera = Camera("camera", 0, 0, -10);
				camera.gameObject.tag = "MainCamera";
				box = Scenes.Make("box", null, 0, 0, 0);
				box.AddComponent<Collider>();
				DragObjs drags = Scenes.Make("drags", null).AddComponent<DragObjs>();
				drags.fromCamera = camera;
				drags.draggables = new[] { box };
				held = Scenes.Make("held", null, 1, 1, 5);
				held.AddComponent<AddOffSet>();
				turner = Scenes.Make("turner", null);
				turner.AddComponent<Rotation>();
				foreach (string tag in new[] { "MenuItem", "Back", "rightUp", "Untagged" })
				{
					GameObject go = Scenes.Make(tag, null, 9, 9, 9);
					go.tag = tag;
					go.AddComponent<Reposition>().uiCam = camera;
					placed.Add(go);
				}
			});
			// Holding the mouse over the box at the world origin and moving to x = 2 drags it. The
			// assertion expects (3, 1, -1), and releasing the button puts the box back at the
			// origin.
			Input.mousePosition = camera.WorldToScreenPoint(Vector3.zero);
			Input.SetKey(KeyCode.Mouse0, true);
			Host.Run(0.1f);
			Input.mousePosition = camera.WorldToScreenPoint(new Vector3(2, 0, 0));
			Host.Run(0.5f);
			Assert.Equal(new Vector3(3, 1, -1), box.transform.position);
			Input.SetKey(KeyCode.Mouse0, false);
			Host.Run(0.1f);
			Assert.Equal(Vector3.zero, box.transform.position);

			Input.mousePosition = camera.WorldToScreenPoint(Vector3.zero);
			// AddOffSet is driven by direct messages, not real input; a 2-unit pointer move leaves
			// it at (3, 1, 0) with its z changed from 5 to 0.
			held.SendMessage("OnMouseDown");
			Input.mousePosition = camera.WorldToScreenPoint(new Vector3(2, 0, 0));
			held.SendMessage("OnMouseDrag");
			Assert.Equal(new Vector3(3, 1, 0), held.transform.position);

			// A then D, then half a second of running, gives 30 degrees of yaw; one more D and
			// half a second bring the yaw back to a multiple of 360.
			Host.Key(KeyCode.A);
			Host.Key(KeyCode.D);
			Host.Run(0.5f);
			Assert.Equal(30, turner.transform.localEulerAngles.y, 2);
			Host.Key(KeyCode.D);
			Host.Run(0.5f);
			Assert.Equal(0, turner.transform.localEulerAngles.y % 360, 2);

			// The tag decides the viewport corner: MenuItem right-middle, Back top-left, rightUp
			// top-right, each at depth 5. An untagged object keeps its (9, 9, 9) start.
			Assert.Equal(camera.ViewportToWorldPoint(new Vector3(1, 0.5f, 5)), placed[0].transform.position);
			Assert.Equal(camera.ViewportToWorldPoint(new Vector3(0, 1, 5)), placed[1].transform.position);
			Assert.Equal(camera.ViewportToWorldPoint(new Vector3(1, 1, 5)), placed[2].transform.position);
			Assert.Equal(new Vector3(9, 9, 9), placed[3].transform.position);
		}
	}

	[Fact]
	public void ClickedButtonsPulseAndTheResetButtonClearsTheRoom()
	{
		using (Game game = new Game())
		{
			game.Start(2);
			Host.Run(30);
			Host.Tap("Wardrobe");
			// The waits let the room finish its intro and open the wardrobe before the buttons are
			// checked.
			Host.Run(8);
			// Before any pulse a right click leaves the reset button at its own size.
			Transform reset = Game.Find("ResetBtn").transform;
			Host.Key(KeyCode.Mouse1);
			Assert.Equal(1, reset.localScale.x);
			Transform top = Game.Find("Top").transform, bottom = Game.Find("Bottom").transform;
			Host.Tap("Top");
			Host.Run(0.5f);
			// Only one button pulses at a time: tapping an item and then Bottom stops Top's pulse
			// and starts Bottom's.
			Assert.True(top.localScale.x > 1);
			Host.Tap("item1");
			Host.Tap("Bottom");
			Host.Run(0.5f);
			Assert.Equal(1, top.localScale.x);
			Assert.True(bottom.localScale.x > 1);

			Host.Tap("item1");
			Host.Tap("OnePiece");
			Host.Tap("item1");
			GameObject back = Game.Find("BackBtn");
			// After the outfit picks, the back button's _Effect is 0.3. Reset clears it to 0 and
			// starts its own pulse, and a later item tap leaves it at 0.
			Assert.Equal(0.3f, Game.Effect(back, "_Effect"));
			Host.Tap("ResetBtn");
			Host.Run(0.3f);
			Assert.True(reset.localScale.x > 1);
			Assert.Equal(0, Game.Effect(back, "_Effect"));
			Host.Tap("item2");
			Assert.Equal(0, Game.Effect(back, "_Effect"));
			// A right click stops the reset pulse at once, and the scale stays at 1 after more
			// time runs.
			Host.Key(KeyCode.Mouse1);
			Assert.Equal(1, reset.localScale.x);
			Host.Run(0.3f);
			Assert.Equal(1, reset.localScale.x);
		}
	}

	[Fact]
	public void WebserviceDemoAndTestScript1()
	{
		using (Game game = new Game())
		{
			game.Start();
			GameObject demo = Scenes.Make("demo", null);
			// The demo is inactive while MoreBtn is assigned, so the component's start-up runs on
			// activation and hides the button.
			demo.SetActive(false);
			GameObject more = Scenes.Make("more", demo.transform);
			demo.AddComponent<WebserviceDemo>().MoreBtn = more;
			demo.SetActive(true);
			Host.Run(0.1f);
			Assert.False(more.activeSelf);

			List<string> scenes = new List<string>();
			// Only loads made while subscribed are recorded; the order asserted is test, Start,
			// salon_game.
			Player.sceneLoaded += scenes.Add;
			game.Load(() => Scenes.Make("demo", null).AddComponent<WebserviceDemo>().MoreBtn = Scenes.Make("more", null));
			Host.Run(0.1f);
			Player.sceneLoaded -= scenes.Add;
			Assert.Equal(new[] { "test", "Start", "salon_game" }, scenes);

			game.Load(() => Scenes.Make("script", null).AddComponent<TestScript1>());
			Host.Key(KeyCode.Alpha1);
			Assert.Contains("abc1_start", game.log);
			Host.Run(1);
			Host.Key(KeyCode.Alpha2);
			Assert.Contains("abc2_start", game.log);
			// Key 2 starts abc2, and 4.5 seconds later abc2 has stopped while no stop for abc1 has
			// been logged.
			Host.Run(4.5f);
			Assert.Contains("abc2_stop", game.log);
			Assert.DoesNotContain("abc1_stop", game.log);
		}
	}
}
