// The three scenes, built in code since scene files are not written. Each holds what the scripts
// look up or are wired to; art and sounds are blank placeholders named after what they stand for.
using System;
using System.Reflection;
using UnityEngine;
using PRIDALIN;
using PRIDALIN.Promotion;

/// <summary>
/// Builds each scene's objects in code when Player loads it, and wires each script's fields the way
/// the scripts expect, so Host can find, tap and drag them by name.
/// </summary>
public static class Scenes
{
	// The kinds of clothes in UI_Reference's button order.
	public static readonly string[] Kinds = { "OnePiece", "Top", "Bottom", "Earring", "Eye", "Hairband", "Hair", "Necklace", "Glass", "Shoes" };

	/// <summary>
	/// Must run before Application.LoadLevel, as Program does, so Player knows each name and the
	/// method that builds it; Start comes first, matching the scene 0 that Program loads.
	/// </summary>
	public static void Register()
	{
		Player.AddScene("Start", Start);
		Player.AddScene("salon_game", Salon);
		Player.AddScene("Final_Scene", DressUp);
	}

	/// <summary>
	/// The parent is set before the position, so x, y, z are offsets from the parent; with a null
	/// parent the object sits at the scene root and they are world coordinates.
	/// </summary>
	public static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Returns the same object so it can wrap a Make or Button call inline; GameObject.Find, which
	/// Host uses, does not find an inactive object or any child of one until it is shown.
	/// </summary>
	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The name is what Host.States prints after "looks", so each material reports the object it
	/// was made for.
	/// </summary>
	static Material Blank(string name) { return new Material(Shader.Find("Standard")) { name = name }; }

	/// <summary>
	/// Every call makes a new material named after the object; objects that must share a material
	/// get it assigned directly instead.
	/// </summary>
	public static T Look<T>(GameObject go) where T : Renderer
	{
		T renderer = go.AddComponent<T>();
		renderer.sharedMaterial = Blank(go.name);
		return renderer;
	}

	// A clip of one second.
	public static AudioClip Clip(string name) { return AudioClip.Create(name, 44100, 1, 44100, false); }

	/// <summary>
	/// Names run from name0 to name(count-1); for example, Clips("particle", 2) gives particle0 and
	/// particle1.
	/// </summary>
	static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = Clip(name + i);
		return clips;
	}

	/// <summary>
	/// Ten one-pixel textures, one per item of a kind, named kind0 to kind9.
	/// </summary>
	static Texture[] Pictures(string name)
	{
		Texture[] pictures = new Texture[10];
		for (int i = 0; i < 10; i++) pictures[i] = new Texture2D(1, 1) { name = name + i };
		return pictures;
	}

	/// <summary>
	/// Children are named name0, name1 and so on; for example, Row("lock", 8, ...) gives lock0 to
	/// lock7, all set to the given active state.
	/// </summary>
	static GameObject[] Row(string name, int count, Transform parent, bool active)
	{
		GameObject[] row = new GameObject[count];
		for (int i = 0; i < count; i++) row[i] = Make(name + i, parent);
		foreach (GameObject go in row) go.SetActive(active);
		return row;
	}

	// A tapped button sends method to the script, with the int or string given.
	public static GameObject Button(GameObject go, MonoBehaviour reference, string method, object argument = null)
	{
		// A renderer is added only when missing, so a button keeps any material it already has;
		// otherwise it gets one named after the button.
		if (go.GetComponent<Renderer>() == null) Look<MeshRenderer>(go);
		go.AddComponent<Collider>();
		TestButton button = go.AddComponent<TestButton>();
		button.reference = reference;
		button.method = method;
		button.targetScale = 1.1f;
		// A string argument switches argType to String; anything else non-null is unboxed as int,
		// and a boxed value of any other type throws InvalidCastException there.
		if (argument is string)
		{
			button.argType = TestButton.ARGTYPE.String;
			button.actionStrArg = (string)argument;
		}
		else if (argument != null) button.actionIntArg = (int)argument;
		return go;
	}

	/// <summary>
	/// Unlike Button, a tool gets no TestButton: it is meant to be moved with Host.Drag, not
	/// tapped.
	/// </summary>
	static GameObject Tool(string name, Transform parent, float x, float y, float z)
	{
		GameObject tool = Make(name, parent, x, y, z);
		tool.AddComponent<Collider>();
		Look<MeshRenderer>(tool);
		return tool;
	}

	/// <summary>
	/// TextMesh draws through a MeshRenderer; with one present, Host.States reports the text after
	/// "says".
	/// </summary>
	static void Text(GameObject go)
	{
		go.AddComponent<TextMesh>();
		Look<MeshRenderer>(go);
	}

	// A path of CameraPathAnimator: a child named after it, whose children are its points.
	static void Path(Transform paths, string name, params Vector3[] points)
	{
		// Points become children in order, named name0, name1 and so on; for example, GoInSalon
		// gets GoInSalon0 at (0, 3, 20) and GoInSalon1 at (0, 2.5, 10).
		Transform path = Make(name, paths).transform;
		for (int i = 0; i < points.Length; i++) Make(name + i, path, points[i].x, points[i].y, points[i].z);
	}

	// Fills each public field left empty with a blank placeholder named after it.
	static void Wire(object script, Transform parent)
	{
		// Only public instance fields are visited, and any field already holding a value is
		// skipped, so Wire must run after every explicit assignment; new objects go under parent.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// A value-type field boxes to a non-null value, so it is always skipped here.
			if (field.GetValue(script) != null) continue;
			Type type = field.FieldType;
			object value = null;
			if (type == typeof(AudioClip)) value = Clip(field.Name);
			else if (type == typeof(Texture) || type == typeof(Texture2D)) value = new Texture2D(1, 1) { name = field.Name };
			else if (type == typeof(Material)) value = Blank(field.Name);
			else if (type == typeof(PRIDALINAnimationCurve)) value = new PRIDALINAnimationCurve();
			else if (type == typeof(GameObject)) value = Make(field.Name, parent);
			else if (type == typeof(Transform)) value = Make(field.Name, parent).transform;
			else if (type == typeof(Renderer)) value = Look<MeshRenderer>(Make(field.Name, parent));
			else if (type == typeof(SkinnedMeshRenderer)) value = Look<SkinnedMeshRenderer>(Make(field.Name, parent));
			else if (type == typeof(ParticleSystem)) value = Make(field.Name, parent).AddComponent<ParticleSystem>();
			else if (type == typeof(Animator)) value = Make(field.Name, parent).AddComponent<Animator>();
			else if (type == typeof(Sounds) || type == typeof(Vocals))
			{
				// Sounds and Vocals need a public parameterless constructor; the new object is
				// wired in turn, so its own clip fields are filled too.
				value = Activator.CreateInstance(type);
				Wire(value, parent);
			}
			// A field of any type not listed above stays null.
			if (value != null) field.SetValue(script, value);
		}
	}

	/// <summary>
	/// Each call makes a new SoundManager; Salon and DressUp each call it once.
	/// </summary>
	static SoundManager Sound()
	{
		SoundManager sound = Make("SoundManager", null).AddComponent<SoundManager>();
		foreach (string source in new string[] { "Vocal", "Fx", "Button", "BG", "Extra" })
			typeof(SoundManager).GetField(source + "_AudioSource").SetValue(sound, Make(source, sound.transform).AddComponent<AudioSource>());
		sound.Button_AudioSource.clip = Clip("click");
		sound.particles = Clips("particle", 2);
		sound.appreciationSounds = Clips("appreciation", 8);
		return sound;
	}

	// Scene 0: the objects kept across scenes, then the start that goes on to the salon.
	static void Start()
	{
		Make("PRIDALINPromotion", null).AddComponent<PRIDALINPromotion>();
		GameObject alert = Make("PRIDALINStartAlert", null);
		PRIDALINStartAlert startAlert = alert.AddComponent<PRIDALINStartAlert>();
		// An orthographic camera under the alert, which it can find among its own children.
		Make("Camera", alert.transform).AddComponent<Camera>().orthographic = true;
		Transform common = Make("CommonParent", alert.transform).transform;
		Text(Make("PRIDALINStartAlert_Title_Text", common));
		Text(Make("PRIDALINStartAlert_Message", common));
		Transform buttons = Make("Btns", common).transform;
		Text(Make("Label_Text", Button(Make("PRIDALINStartAlert_No_Btn", buttons), startAlert, "Close").transform));
		Text(Make("Label_Text", Button(Make("PRIDALINStartAlert_Yes_Btn", buttons), startAlert, "Action").transform));
		Look<MeshRenderer>(Make("PRIDALINStartAlert_UpperPanel", common));
		Look<MeshRenderer>(Make("PRIDALINStartAlert_BG", common));
		// As in the editor, the alert finds its parts by name.
		alert.SendMessage("OnDrawGizmos");
		Make("PRIDALINLocalizationController", null).AddComponent<PRIDALINLocalizationController>();
		PRIDALINMultiLanguageMenu languages = Make("LanguageMenu", null).AddComponent<PRIDALINMultiLanguageMenu>();
		languages.menu = Hidden(Make("Languages", languages.transform));
		// One button per Language member, each passing the member's name as a string to
		// SelectLanguage; the menu stays hidden until shown.
		foreach (string language in Enum.GetNames(typeof(PRIDALINLocalizationController.Language)))
			Button(Make(language, languages.menu.transform), languages, "SelectLanguage", language);
		Make("StartScene", null).AddComponent<StartScene>();
	}

	// The salon: the home, level and shop screens, the salon's tools and the clipart carousel live
	// in the UI camera's space round x = 60; the girl and the salon round the origin.
	static void Salon()
	{
		// HomeScreen is made first because every later step writes its fields.
		HomeScreen home = Make("HomeScreen", null).AddComponent<HomeScreen>();
		SoundManager sound = Sound();
		Transform ui = Make("UI", null).transform;
		GameObject main = Make("MainCamera", null, 0, 3, 20);
		main.tag = "MainCamera";
		home.mainCam = main.AddComponent<Camera>();
		// The same camera serves as both fields; Host.Do's drag converts positions through
		// fromCamera, so drags are measured in this view, which has orthographicSize 3 and so is
		// six units tall around y = 0.
		home.fromCamera = home.UICam = Make("UICam", null, 60, 0, -15).AddComponent<Camera>();
		home.UICam.orthographic = true;
		home.UICam.orthographicSize = 3;
		Transform paths = Make("CameraPaths", null).AddComponent<PrileTec.Tools.CameraPathAnimator>().transform;
		// StartPath begins and ends where the main camera stands, at (0, 3, 20); GoInSalon ends at
		// (0, 2.5, 10), where InsideSalonPath starts.
		Path(paths, "StartPath", new Vector3(0, 3, 20), new Vector3(8, 3, 14), new Vector3(-8, 3, 14), new Vector3(0, 3, 20));
		Path(paths, "GoInSalon", new Vector3(0, 3, 20), new Vector3(0, 2.5f, 10));
		Path(paths, "MoveWithThis", new Vector3(0, 0, 10), new Vector3(0, 0, 6));
		Path(paths, "InsideSalonPath", new Vector3(0, 2.5f, 10), new Vector3(0, 2.3f, 6));

		GameObject girl = home.mainChar = Make("girl", null, -1.45f, 0, 12.83f);
		girl.AddComponent<Animator>();
		girl.AddComponent<Baby>();
		home.hairBlendShape = Look<SkinnedMeshRenderer>(Make("hair", girl.transform));
		// Ten hidden accessories, named accessory0 to accessory9, one for each clipart item.
		home.clipartOnGirl = Row("accessory", 10, girl.transform, false);
		home.hairWashChairPos = Make("hairWashChairPos", null, 0, 0, 3).transform;
		home.hairCutChairPos = Make("hairCutChairPos", null, 3, 0, 3).transform;
		home.chairForHairWash = Make("chairForHairWash", null, 0, 2, 4).transform;
		home.chairForHairWash.localEulerAngles = new Vector3(0, 180, 0);
		home.chairForHairCut = Make("chairForHairCut", null, 3, 2, 4).transform;
		home.chair1 = Make("chair1", null, -2, 0, 6).transform;
		home.chair1.localEulerAngles = new Vector3(0, 180, 0);

		// Only homeUI starts shown; levelUI, shopUI, uiBtns, nextBtn, salonUI and clipartView are
		// hidden until a button shows them.
		Transform homeUI = (home.homeUI = Make("homeUI", ui)).transform;
		Button(Make("PlayBtn", homeUI), home, "PlayBtn");
		Button(Make("ShopBtn", homeUI), home, "ShopBtn");
		home.localizationObj = Button(Make("LocalizationBtn", homeUI), home, "LocalizationBtn");
		home.soundTrans = Button(Make("SoundBtn", homeUI), home, "SoundBtn").transform;
		home.TitleGo = Button(Make("TitleBtn", homeUI), home, "TitleBtn");
		home.TitleArray = new Texture2D[10];
		// The index is cast to Language, so an index with no matching member prints as the bare
		// number, for example title_9.
		for (int i = 0; i < 10; i++) home.TitleArray[i] = new Texture2D(1, 1) { name = "title_" + (PRIDALINLocalizationController.Language)i };
		Transform levelUI = (home.levelUI = Hidden(Make("levelUI", ui))).transform;
		Button(Make("SalonBtn", levelUI), home, "SalonBtn");
		Button(Make("DressUpBtn", levelUI), home, "DressUpBtn");
		Button(Make("BackBtn", levelUI), home, "BackBtn");
		// LevelSoundBtn and SalonSoundBtn call the same SoundBtn method; their separate names let
		// Host tap each one.
		home.soundTransSP = Button(Make("LevelSoundBtn", levelUI), home, "SoundBtn").transform;
		Transform shopUI = (home.shopUI = Hidden(Make("shopUI", ui))).transform;
		Button(Make("CancelBtn", shopUI), home, "CancelBtn");
		// The shop shares shopUI with HomeScreen; CloseShop also raises
		// AdsUIManager.shopScreenClose, while CancelBtn goes to HomeScreen.
		AdsUIManager shop = Make("AdsUIManager", null).AddComponent<AdsUIManager>();
		shop.shopScreen = home.shopUI;
		Button(Make("CloseShop", shopUI), shop, "closeShopScreen");
		Transform uiBtns = (home.uiBtns = Hidden(Make("uiBtns", ui))).transform;
		home.menuBtn = Button(Make("LevelBtn", uiBtns), home, "LevelBtn");
		home.soundBtnInside = Button(Make("SalonSoundBtn", uiBtns), home, "SoundBtn");
		home.nextBtn = Hidden(Button(Make("NextBtn", ui), home, "NextBtn"));

		Transform salonUI = (home.salonUI = Hidden(Make("salonUI", ui))).transform;
		home.hairPos = Make("hairPos", salonUI, 60, 1.2f, -5.3f).transform;
		home.ProgressBar = Hidden(Make("ProgressBar", salonUI));
		home.MainProgressBar = Look<MeshRenderer>(Make("MainProgressBar", home.ProgressBar.transform)).transform;
		// The array order matters: index 0, the shampoo, is the only tool left shown, and index 5
		// also becomes zaduTop.
		home.draggables = new GameObject[] {
			Tool("ShampooDragObj", salonUI, 60, -1.99f, -5.3f), Tool("shower", salonUI, 58, -2, -5.3f),
			Tool("hairdryer", salonUI, 59, -2, -5.3f), Tool("sponge", salonUI, 61, -2, -5.3f),
			Tool("scissor2", salonUI, 62, -2, -5.3f), Tool("ZaduTop", salonUI, 61.6f, 0.8f, -5.97f) };
		for (int i = 1; i < 6; i++) home.draggables[i].SetActive(false);
		home.zaduTop = home.draggables[5].transform;
		home.zadu = Hidden(Make("zadu", salonUI, 61.6f, -0.5f, -5.97f)).transform;
		home.zadu.localScale = new Vector3(0.02369005f, 0.02369005f, 0.02369006f);
		home.hairDust = Hidden(Make("hairDust", salonUI, 60.8f, 0.8f, -5.97f));
		home.shampooDrop = Hidden(Make("shampooDrop", salonUI));
		// Both drops are active but stay unseen until their hidden parent, shampooDrop, is shown.
		Row("drop", 2, home.shampooDrop.transform, true);

		Transform clipart = (home.clipartView = Hidden(Make("clipartView", ui))).transform;
		Button(Make("nextBtnClipart", clipart), home, "nextBtnClipart");
		Button(Make("previousBtnClipart", clipart), home, "previousBtnClipart");
		// A locked item opens the shop.
		home.locks = Row("lock", 8, clipart, true);
		// Each lock becomes a button to ShopBtn, so tapping a locked item opens the shop.
		foreach (GameObject itemLock in home.locks) Button(itemLock, home, "ShopBtn");
		Arrange arrange = Make("Arrange", null).AddComponent<Arrange>();
		arrange.CenterPoint = Make("CenterPoint", clipart, 0, 1.775f, 0).transform;
		arrange.CenterPoint.localEulerAngles = new Vector3(0, 270, 0);
		// Each clipart item becomes a button that passes its index 0 to 9 to ClipartObjSelected.
		for (int i = 0; i < 10; i++)
			arrange.ObjectThatWeHaveToArrange[i] = Button(Make("clipart" + i, clipart), home, "ClipartObjSelected", i).transform;
		// Item 0 marks the front slot that ClipartObjSelected checks.
		arrange.ObjectThatWeHaveToArrange[0].position = new Vector3(-0.187f, 1.775f, -0.977f);

		// Wire runs last so it fills only the fields still empty; the next lines hide objects that
		// Wire created active.
		Wire(home, ui);
		// waterFallingParticles and shampooParticles exist only after Wire, so this must follow
		// it.
		foreach (GameObject go in new GameObject[] { home.dancingBG, home.mainShampooDrop, home.rotateQuad, home.roundIndication, home.handIndication,
			home.waterFallingParticles.gameObject, home.shampooParticles.gameObject })
			go.SetActive(false);
		// soundClass and its mainBG clip come from Wire; the loop makes Host.Played report the
		// music once, not every second.
		sound.BG_AudioSource.clip = home.soundClass.mainBG;
		sound.BG_AudioSource.loop = true;
		sound.BG_AudioSource.Play();
	}

	// The dress-up room: the girl with ten items of each kind, the furniture, and the menus that
	// the UI camera shows.
	static void DressUp()
	{
		Sound();
		DressUpScript room = Make("DressUpScript", null).AddComponent<DressUpScript>();
		BabyController controller = room.babyController = Make("BabyController", null).AddComponent<BabyController>();
		UI_Reference menu = controller.uiReference = Make("UI_Reference", null).AddComponent<UI_Reference>();
		TeleportScript pulse = menu.gameObject.AddComponent<TeleportScript>();
		pulse.targetScale = 1.2f;
		pulse.speed = 0.5f;
		GameObject main = room.mainCamObject = Make("MainCamera", null, -2.2f, 1.2f, -3.19f);
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		room.mainCam = main.transform;
		room.uiCamera = Make("UICamera", null, -54.2f, -3f, 10f);
		room.uiCamera.AddComponent<Camera>().orthographic = true;
		Transform paths = Make("CameraPaths", null).AddComponent<PrileTec.Tools.CameraPathAnimator>().transform;
		Path(paths, "StartPath", new Vector3(0, 3, 5), new Vector3(-1, 2, 0), new Vector3(-2.2f, 1.2f, -5));

		GameObject girl = Make("girl", null, -2.2f, 0.01f, -5);
		girl.AddComponent<Animator>();
		Baby baby = girl.AddComponent<Baby>();
		room.baby = girl.transform;
		// Host.States leaves out blend shapes 0 and 1 of this renderer, the blinks of the
		// BabyExpression face.
		girl.AddComponent<BabyExpression>().skinnedMeshRenderer = Look<SkinnedMeshRenderer>(Make("girl_model3", girl.transform));
		// Ten hidden items per kind, named like Top0 to Top9, matching Baby's lists; none is shown
		// at first.
		baby.fullDress = Row("OnePiece", 10, girl.transform, false);
		baby.top = Row("Top", 10, girl.transform, false);
		baby.bottom = Row("Bottom", 10, girl.transform, false);
		baby.earring = Row("Earring", 10, girl.transform, false);
		baby.eye = Row("Eye", 10, girl.transform, false);
		baby.hairBand = Row("Hairband", 10, girl.transform, false);
		baby.hair = Row("Hair", 10, girl.transform, false);
		baby.necklace = Row("Necklace", 10, girl.transform, false);
		baby.glasses = Row("Glass", 10, girl.transform, false);
		baby.shoes = Row("Shoes", 10, girl.transform, false);
		// Only item 0 of the earrings and of the necklaces gets its own material; items 1 to 9 are
		// given that same one, so all report the material earring0 or necklace0.
		Material earrings = Look<MeshRenderer>(baby.earring[0]).sharedMaterial, necklaces = Look<MeshRenderer>(baby.necklace[0]).sharedMaterial;
		for (int i = 1; i < 10; i++)
		{
			baby.earring[i].AddComponent<MeshRenderer>().sharedMaterial = earrings;
			baby.necklace[i].AddComponent<MeshRenderer>().sharedMaterial = necklaces;
		}

		Button(Make("Wardrobe", null), room, "GoDressUp");
		Button(Make("MakeUpTable", null), room, "GoMakeUp");
		Button(Make("Drawer", null), room, "GoDrawer");
		// The room keeps the volume button's material, not the button itself.
		room.soundButton = Button(Make("VolumeBtn", null), room, "VolumeButtonPress").GetComponent<Renderer>().sharedMaterial;
		Button(Make("ShopBtn", null), controller, "openShopScreen");
		AdsUIManager shop = Make("AdsUIManager", null).AddComponent<AdsUIManager>();
		// The room and the shop share one hidden ShopScreen; ShopBtn opens it through the
		// controller, and CloseShop closes it through AdsUIManager.
		room.shopScreen = shop.shopScreen = Hidden(Make("ShopScreen", null));
		Button(Make("CloseShop", shop.shopScreen.transform), shop, "closeShopScreen");
		room.drawer1 = Make("drawer1", null, -0.7f, 0.5f, 0.15f).transform;

		// Menu slots: 0 Items, 1 BackBtn, 2 DressUpMenu, 3 MakeUpMenu, 4 DrawerMenu, 5 ResetBtn.
		GameObject[] menus = room.dressMenuGameObject = new GameObject[6];
		Transform items = (menus[0] = Make("Items", null)).transform;
		menu.subMenuMaterial = new Material[10];
		// Ten item buttons pass 0 to 9 to setSubItem; their materials are collected in
		// subMenuMaterial in the same order.
		for (int i = 0; i < 10; i++)
			menu.subMenuMaterial[i] = Button(Make("item" + i, items), controller, "setSubItem", i).GetComponent<Renderer>().sharedMaterial;
		menus[1] = controller.backBtn = Button(Make("BackBtn", null), room, "MenuClose");
		menu.button = new Transform[10];
		menus[2] = Make("DressUpMenu", null);
		menus[3] = Make("MakeUpMenu", null);
		menus[4] = Make("DrawerMenu", null);
		for (int i = 0; i < 10; i++)
		{
			// Kinds 0 to 2 go under DressUpMenu, 3 to 7 under MakeUpMenu and 8 to 9 under
			// DrawerMenu; for example, i = 5, Hairband, gives menus[3]. Each button passes its
			// kind's name.
			GameObject kind = Button(Make(Kinds[i], menus[i < 3 ? 2 : i < 8 ? 3 : 4].transform), controller, "setMenuItem", Kinds[i]);
			kind.AddComponent<EventManager>();
			menu.button[i] = kind.transform;
			// The field is found by kind name plus "Texture", ignoring case; a kind with no such
			// field makes GetField return null, and SetValue then throws NullReferenceException.
			typeof(UI_Reference).GetField(Kinds[i] + "Texture", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance).SetValue(menu, Pictures(Kinds[i]));
		}
		// ResetBtn is built by hand rather than through Button, so it gets no TestButton; it takes
		// a look, a collider and its two scripts instead.
		menus[5] = Make("ResetBtn", null);
		Look<MeshRenderer>(menus[5]);
		menus[5].AddComponent<Collider>();
		menus[5].AddComponent<ScaleTeleportScript>();
		menus[5].AddComponent<EventManager1>();
		// NoneBtn passes 11, Baby's index for nothing worn; it starts hidden and is shared by the
		// controller and the menu.
		controller.noneButton = menu.noneButton = Hidden(Button(Make("NoneBtn", null), controller, "setSubItem", 11));
		controller.locks = Row("lock", 2, null, true);
		controller.audioClipManager = new AudioClipManager();
		// Every public field gets three clips named after it, for example field0 to field2; a
		// field not typed as an AudioClip array would make SetValue throw.
		foreach (FieldInfo field in typeof(AudioClipManager).GetFields()) field.SetValue(controller.audioClipManager, Clips(field.Name, 3));
		// These run after all explicit assignments, so only fields still empty get blank values,
		// created at the scene root.
		Wire(room, null);
		Wire(controller, null);
	}
}
