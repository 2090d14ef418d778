// The host's part: builds in code the scene that Unity would load (every object a blank
// placeholder, no art or sound data), activates it, runs frames and carries out the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Run and State read the screens, buttons and watched collections. Only the constructor and the
/// helpers it calls add to them.
/// </summary>
public class GameScene {
	public readonly PlayerControls player;
	/// <summary>
	/// Set by the Application.quitting handler; Main stops reading commands once it is true.
	/// </summary>
	public bool quit;
	/// <summary>
	/// root holds the live scene and ui every screen; prefabs is a separate top, so its templates
	/// stay out of the live tree.
	/// </summary>
	readonly GameObject root, prefabs, ui;
	/// <summary>
	/// Screens by name. Button and State look screens up here, and FillBlanks places blanks through
	/// it, so a screen must be registered before anything is added to it.
	/// </summary>
	readonly Dictionary<string, GameObject> screens = new Dictionary<string, GameObject>();
	/// <summary>
	/// Buttons in creation order. Find returns the first active match, so duplicate names such as
	/// Back resolve by which screen is shown.
	/// </summary>
	readonly List<GameObject> buttons = new List<GameObject>();
	readonly List<GameObject> watched = new List<GameObject>();
	/// <summary>
	/// Handed to the player's OnTriggerEnter by the ramp command; it lives under the inactive
	/// prefabs.
	/// </summary>
	readonly Collider ramp;

	/// <summary>Builds the scene; each "Field=value" sets a public bool, int or float of PlayerControls first.</summary>
	public GameScene(params string[] args) {
		// Resets objects, input, time and queued sounds, so a second GameScene starts from the
		// same empty world; the static leaderboard is cleared next for the same reason.
		EngineHost.Clear();
		GameCenterBinding.bestScores.Clear();
		Application.quitting += () => quit = true;
		root = new GameObject("Scene");
		// Stays inactive until the end, so no behaviour wakes before every field, including the
		// command-line values, is in place.
		root.SetActive(false);
		prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);

		// World
		GameObject p = Make("Player", root);
		p.tag = "Player";
		p.AddComponent<Rigidbody>();
		p.AddComponent<Collider>();
		player = p.AddComponent<PlayerControls>();
		player.isLoadLevelHambers = true;
		// Three selectable characters, all children of the player. Every per-character array has
		// this length, so player_id must stay within 0 to 2 for State to index them.
		int n = 3;
		player.player_gameobjs = new GameObject[n];
		player.player_body = new Transform[n];
		player.player_head = new Transform[n];
		player.playeranimation = new Animation[n];
		player.player_normalmat = new Material[n];
		for (int i = 0; i < n; i++) {
			GameObject npc = Make("npc" + (i + 1), p);
			player.player_gameobjs[i] = npc;
			player.playeranimation[i] = npc.AddComponent<Animation>();
			// Each character's body and head share its material. State reports the body's material
			// name, which is npc1 to npc3 until the game assigns another.
			player.player_normalmat[i] = new Material { name = "npc" + (i + 1) };
			player.player_body[i] = Part("body", npc, player.player_normalmat[i]);
			player.player_head[i] = Part("head", npc, player.player_normalmat[i]);
		}
		player.player_npc3_foot1 = Part("foot1", player.player_gameobjs[2], player.player_normalmat[2]);
		player.player_npc3_foot2 = Part("foot2", player.player_gameobjs[2], player.player_normalmat[2]);

		GameObject creator = Make("PlatformCreator", root);
		creator.tag = "PlatformCreator";
		player.platformcreator = creator.AddComponent<PlatformCreator>();
		GameObject platform = Make("Platform", prefabs);
		// The speed-line object starts hidden; PlatformCreator turns each copy's one on or off as
		// the copy is made.
		GameObject lines = Make("ww", platform);
		lines.AddComponent<Renderer>();
		lines.SetActive(false);
		GameObject item = Make("SpeedDaoju", platform);
		item.transform.localPosition = new Vector3(12, 0, 0);
		item.AddComponent<SpeedDaoju>().PickupRange = 4;
		player.platformcreator.platform = platform.transform;

		player.manmenusence = Make("manmenusence", root);
		player.manmenusence.AddComponent<Platform321>();
		GameObject camera = Make("Main Camera", root);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// Only the asset names matter. Localization accepts a language only if it matches one of
		// these names, and the first one, English, is the default.
		Make("Localization", root).AddComponent<Localization>().languages = new TextAsset[] {
			new TextAsset("") { name = "English" }, new TextAsset("") { name = "Chinese" } };
		ramp = Make("coll", prefabs).AddComponent<Collider>();

		GameObject row = Make("kongzhonghanbao", prefabs);
		// Three items 10 apart along z, at local z 0, 10 and 20.
		for (int i = 0; i < 3; i++)
			Make("hanbao" + i, row).transform.localPosition = new Vector3(0, 0, 10 * i);
		player.kongzhonghanbao = new Transform[] { row.transform };
		player.Gem = new Transform[] { Make("Gem", prefabs).transform };
		player.SmokeEffect = Make("SmokeEffect", prefabs).transform;
		player.TrailEffect = Make("TrailEffect", prefabs).transform;
		player.pickupani = Make("pickupani", prefabs).transform;

		// Screens and their buttons
		ui = Make("UI", root);
		// Each screen goes both into screens and into the PlayerControls field of the same name.
		// Set throws if no such public field exists.
		foreach (string s in new[] { "ui_mainmenu", "ui_game", "ui_help", "ui_pause", "ui_store_hamber", "ui_score_hamber_scorllview", "ui_store_money", "ui_score_end", "ui_highscore" })
			Set(s, screens[s] = Make(s, ui));

		// Each screen stacks its buttons 100 apart in creation order. On the main menu this gives
		// NewGame@0,0, Help@0,-100, MoreGame@0,-200 and Sound@0,-300.
		Button("ui_mainmenu", "NewGame", typeof(UI_NewGame_Click));
		Button("ui_mainmenu", "Help", typeof(UI_Help_Click));
		UI_Help_Click more = Button("ui_mainmenu", "MoreGame", typeof(UI_Help_Click)).GetComponent<UI_Help_Click>();
		Set("Android_Mainmenu_soundbutton", ImageButton(Button("ui_mainmenu", "Sound", typeof(UI_Sound_Click))));
		Set("Android_Mainmenu_storebutton", Button("ui_mainmenu", "Store", typeof(UI_StoreHamber_Click)));
		Button("ui_mainmenu", "HighScore", typeof(UI_HighScore_Click));
		Set("Android_Mainmenu_topbutton", Button("ui_mainmenu", "Top10", typeof(UI_Top10_Click)));
		Set("Android_Mainmenu_sharebutton", Button("ui_mainmenu", "Share", typeof(UI_Share_Click)));
		// Star and Quit reuse the share and store click scripts, told apart by a flag.
		Button("ui_mainmenu", "Star", typeof(UI_Share_Click)).GetComponent<UI_Share_Click>().isStar = true;
		Button("ui_mainmenu", "Quit", typeof(UI_StoreHamber_Click)).GetComponent<UI_StoreHamber_Click>().isQuit = true;
		Button("ui_mainmenu", "Language", typeof(UIPopupList), typeof(LanguageSelection));
		more.isMoreGame = true;
		// Single throws unless exactly one button of that name exists so far. That is why MoreGame
		// is finished only after Star and Sound are made.
		more.starButton = buttons.Single(b => b.name == "Star");
		more.soundButton = buttons.Single(b => b.name == "Sound");

		Button("ui_game", "Pause", typeof(UI_Pause_Click));
		// The start-speed buttons hand the player their UIImageButton. State shows its target
		// sprite in brackets once that sprite has a name.
		player.startspeed1 = ImageButton(Button("ui_game", "StartSpeed1", typeof(UI_StartSpeed1_Click))).GetComponent<UIImageButton>();
		player.startspeed2 = ImageButton(Button("ui_game", "StartSpeed2", typeof(UI_StartSpeed2_Click))).GetComponent<UIImageButton>();
		Set("UI_GAME_Star", Button("ui_game", "GameStar", typeof(UI_Pause_Click)));
		player.UI_GAME_Star.GetComponent<UI_Pause_Click>().isStar = true;

		Button("ui_pause", "Resume", typeof(UI_Resume_Click));
		Button("ui_pause", "MainMenu", typeof(UI_Mainmenu_Click));
		// Rate reuses the pause script with isPause cleared.
		Button("ui_pause", "Rate", typeof(UI_Pause_Click)).GetComponent<UI_Pause_Click>().isPause = false;
		Button("ui_help", "Back", typeof(UI_Back_Click));
		Set("Android_HamberStore_backbutton", Button("ui_store_hamber", "Back", typeof(UI_Back_Click)));
		Set("Android_HamberStore_gotomoneystorebutton", Button("ui_store_hamber", "MoneyStore", typeof(UI_StoreMoney_Click)));

		Upgrade(Button("ui_score_hamber_scorllview", "BigHamber", typeof(UI_DaojuStore_Bighumber_Click)));
		Upgrade(Button("ui_score_hamber_scorllview", "Citie", typeof(UI_DaojuStore_Citie_Click)));
		Upgrade(Button("ui_score_hamber_scorllview", "Speed", typeof(UI_DaojuStore_Speed_Click)));
		foreach (string name in new[] { "BuyRebirth", "BuyStartSpeed1", "BuyStartSpeed2" }) {
			// The click type is found by name in the Game assembly, for example
			// UI_BuyRebirth_Click. Button added only that one behaviour, so Last returns it.
			MonoBehaviour buy = (MonoBehaviour)Button("ui_score_hamber_scorllview", name, Type.GetType("UI_" + name + "_Click, Game")).GetComponents<MonoBehaviour>().Last();
			Fill(buy, "hambersprice", Label("hambersprice", buy.gameObject));
			Fill(buy, "num", Label("num", buy.gameObject));
		}
		UI_SelectPlayer_Click button0 = null;
		for (int i = 0; i < 3; i++) {
			UI_SelectPlayer_Click select = Button("ui_score_hamber_scorllview", "Player" + i, typeof(UI_SelectPlayer_Click)).GetComponent<UI_SelectPlayer_Click>();
			select.playerid = i;
			// On the first pass button0 is null and takes the button itself, so every select
			// button points to Player0. Only Player0 gets the arrays below.
			select.button0 = button0 = button0 ?? select;
		}
		// These are children of Player0, not of the screen, so they do not shift the screen's
		// button stacking.
		button0.hambers = Enumerable.Range(0, 3).Select(i => Make("hambers" + i, button0.gameObject)).ToArray();
		button0.hambersprice = Enumerable.Range(0, 3).Select(i => Label("hambersprice" + i, button0.hambers[i])).ToArray();
		button0.playerlable = Enumerable.Range(0, 3).Select(i => Label("playerlable" + i, button0.gameObject)).ToArray();

		string[] money = { "UI_Money_removead", "UI_Money_1", "UI_Money_20", "UI_Money_100" };
		// Buy0 to Buy3 get buy_id 0 to 3 and fill the field at the same index, so Buy2 becomes
		// UI_Money_20.
		for (int i = 0; i < 4; i++)
			Set(money[i], Button("ui_store_money", "Buy" + i, typeof(UI_Buy_Click))).GetComponent<UI_Buy_Click>().buy_id = i;
		Set("UI_Money_sharebutton", Button("ui_store_money", "ShareHambers", typeof(UI_Share_Click))).GetComponent<UI_Share_Click>().isGetHambers = true;
		Button("ui_store_money", "Back", typeof(UI_Back_Click));

		player.rebirthbutton = ImageButton(Button("ui_score_end", "Rebirth", typeof(UI_Rebirth_Click))).GetComponent<UIImageButton>();
		player.rebirthbutton.GetComponent<UI_Rebirth_Click>().deadpic = Enumerable.Range(0, 3).Select(i => Make("deadpic" + i, player.rebirthbutton.gameObject).AddComponent<UISprite>()).ToArray();
		Button("ui_score_end", "NewGame", typeof(UI_NewGame_Click));
		Button("ui_score_end", "MainMenu", typeof(UI_Mainmenu_Click));
		Set("Android_ScoreEnd_sharebutton", Button("ui_score_end", "Share", typeof(UI_Share_Click)));
		Set("Android_ScoreEnd_top10button", Button("ui_score_end", "Top10", typeof(UI_Top10_Click)));
		Set("Android_ScoreEnd_storebutton", Button("ui_score_end", "Store", typeof(UI_StoreHamber_Click)));
		// A child of the score-end screen, so it shows only while that screen does. It is
		// registered in screens so that buttons can be added to it and State can name it.
		Set("UI_ISGOTOSTORE", Make("UI_ISGOTOSTORE", screens["ui_score_end"]));
		screens["UI_ISGOTOSTORE"] = player.UI_ISGOTOSTORE;
		Button("UI_ISGOTOSTORE", "GoStoreYes", typeof(UI_IsGoToStore_Click)).GetComponent<UI_IsGoToStore_Click>().isYes = true;
		Button("UI_ISGOTOSTORE", "GoStoreNo", typeof(UI_IsGoToStore_Click));
		Button("ui_highscore", "Back", typeof(UI_Back_Click));

		Set("UI_Prompt", screens["UI_Prompt"] = Make("UI_Prompt", ui));
		Button("UI_Prompt", "PromptYes", typeof(UI_Prompt_Click)).GetComponent<UI_Prompt_Click>().isYes = true;
		Button("UI_Prompt", "PromptNo", typeof(UI_Prompt_Click));
		player.UI_load = (screens["UI_load"] = Make("UI_load", ui)).AddComponent<UIPanel>();
		GameObject loading = Button("UI_load", "Loading", typeof(UI_Loading));
		loading.GetComponent<UI_Loading>().loading = loading.transform;
		player.UI_load_ini = (screens["UI_load_ini"] = Make("UI_load_ini", ui)).AddComponent<UIPanel>();
		// Unlike the nine screens, these three start hidden.
		foreach (string s in new[] { "UI_Prompt", "UI_load", "UI_load_ini" })
			screens[s].SetActive(false);

		// Must follow every explicit assignment, since it fills only fields still null. It must
		// also precede the next lines, which use fields that only it sets.
		FillBlanks();
		player.asMenuBG.Play();		// the menu music plays on awake
		// Watched so that State's shown: line reports when the game turns the effects on.
		watched.Add(player.speed_effect.gameObject);
		watched.Add(player.citie_effect.gameObject);
		// Each argument is Field=value, converted with the invariant culture, so a float takes a
		// dot. A missing = or an unknown field throws, and text after a second = is dropped.
		foreach (string arg in args) {
			string[] kv = arg.Split('=');
			FieldInfo f = typeof(PlayerControls).GetField(kv[0]);
			f.SetValue(player, Convert.ChangeType(kv[1], f.FieldType, CultureInfo.InvariantCulture));
		}
		root.SetActive(true);
		// This first frame runs Start and the first updates, so the first State already shows the
		// opening screen.
		EngineHost.Step();
	}

	static GameObject Make(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static Transform Part(string name, GameObject parent, Material material) {
		Renderer r = Make(name, parent).AddComponent<Renderer>();
		r.material = material;
		return r.transform;
	}

	static UILabel Label(string name, GameObject parent) {
		return Make(name, parent).AddComponent<UILabel>();
	}

	/// <summary>
	/// Stores value in the PlayerControls public field of that name and returns it for chaining.
	/// GetField returns null for an unknown name, so SetValue then throws.
	/// </summary>
	GameObject Set(string field, GameObject value) {
		typeof(PlayerControls).GetField(field).SetValue(player, value);
		return value;
	}

	/// <summary>
	/// The y offset is -100 times the number of children the screen already had, so a screen's
	/// third child sits at y -200.
	/// </summary>
	GameObject Button(string screen, string name, params Type[] components) {
		GameObject go = Make(name, screens[screen]);
		go.transform.localPosition = new Vector3(0, -100 * (screens[screen].transform.Cast<Transform>().Count() - 1), 0);
		foreach (Type t in components)
			go.AddComponent(t);
		buttons.Add(go);
		return go;
	}

	/// <summary>
	/// The sprite is both added and made the target, so hovering changes its spriteName.
	/// </summary>
	static GameObject ImageButton(GameObject button) {
		button.AddComponent<UIImageButton>().target = button.AddComponent<UISprite>();
		return button;
	}

	/// <summary>
	/// The store script must have public fields named levels, hambers, upgrade, title and
	/// smallhamber, or Fill throws.
	/// </summary>
	static void Upgrade(GameObject button) {
		MonoBehaviour store = (MonoBehaviour)button.GetComponents<MonoBehaviour>().Last();
		Fill(store, "levels", Enumerable.Range(0, 5).Select(i => Make("level" + i, button).AddComponent<UISprite>()).ToArray());
		foreach (string name in new[] { "hambers", "upgrade", "title" })
			Fill(store, name, Label(name, button));
		Fill(store, "smallhamber", Make("smallhamber", button).AddComponent<UISprite>());
	}

	static void Fill(object target, string field, object value) {
		target.GetType().GetField(field).SetValue(target, value);
	}

	/// <summary>Every public reference no line above set: a blank object of its type named after the field.</summary>
	void FillBlanks() {
		// Skips fields set above, value-type fields (which are never null) and references that are
		// not engine objects.
		foreach (FieldInfo f in typeof(PlayerControls).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(player) != null)
				continue;
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
				continue;
			if (f.FieldType.IsArray) {
				// A null array field foo becomes five blanks, foo0 to foo4.
				Array array = Array.CreateInstance(type, 5);
				for (int i = 0; i < 5; i++)
					array.SetValue(Blank(f.Name + i, type), i);
				f.SetValue(player, array);
			} else {
				f.SetValue(player, Blank(f.Name, type));
			}
		}
	}

	UnityEngine.Object Blank(string name, Type type) {
		// Assets such as materials are created directly, with no GameObject, which needs a public
		// parameterless constructor.
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		// Each row is a screen followed by field prefixes. A matching blank goes under that screen
		// and hides with it, so UI_Pause_x lands under ui_pause. The first matching row wins, and
		// unmatched blanks go under root.
		string[][] prefixes = {
			new[] { "ui_game", "UI_Game_", "UI_GAME_", "ui_game_" }, new[] { "ui_pause", "UI_Pause_" },
			new[] { "ui_score_end", "UI_ScoreEnd_", "Android_ScoreEnd_" }, new[] { "ui_store_hamber", "UI_StoreHamber_", "Android_HamberStore_" },
			new[] { "ui_store_money", "UI_StoreMoney_", "UI_Money_", "StoreMoney_" }, new[] { "ui_highscore", "UI_HighestScore_" },
			new[] { "ui_mainmenu", "UI_MainMenu_", "Android_Mainmenu_" } };
		string[] screen = prefixes.FirstOrDefault(s => s.Skip(1).Any(name.StartsWith));
		GameObject go = Make(name, screen == null ? root : screens[screen[0]]);
		if (type == typeof(GameObject)) {
			watched.Add(go);
			if (name.EndsWith("_Ani"))
				go.AddComponent<Animation>();
			return go;
		}
		// A Transform is taken from the object itself, since every GameObject already has one.
		return type == typeof(Transform) ? go.transform : go.AddComponent(type);
	}

	/// <summary>The active button of that name, or null.</summary>
	public GameObject Find(string name) {
		// Matches exact names in creation order, so with duplicates only the one on a shown screen
		// is found.
		return buttons.FirstOrDefault(b => b.name == name && b.activeInHierarchy);
	}

	public void Wait(float seconds) {
		// Counts 30 frames per second, rounded: 0.5 gives 15 frames, while 0.01 and any negative
		// value give none.
		for (int i = (int)Math.Round(seconds * 30); i > 0; i--)
			EngineHost.Step();
	}

	/// <summary>Carries out one command of the example; returns what went wrong, or null.</summary>
	public string Run(string command) {
		// Splits at the first space only, so the argument may contain spaces.
		string[] words = command.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : "";
		// Behaviours enabled by the previous command get Start now, before the input below reaches
		// them.
		EngineHost.StartPending();
		switch (words[0]) {
			case "wait":
				Wait(float.Parse(arg, CultureInfo.InvariantCulture));
				// wait runs its own frames and skips the closing Step.
				return null;
			case "jump":
				// The press lasts one frame, since Step clears buttonsDown; the tilt values below
				// persist until changed.
				Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
				Input.buttonsDown.Add("Jump");
				break;
			case "tilt":
				Input.acceleration.x = Input.axes["Horizontal"] = float.Parse(arg, CultureInfo.InvariantCulture);
				break;
			case "ramp":
				// Delivers the trigger straight to the player with the ramp collider; no physics
				// is involved.
				EngineHost.Send(player, "OnTriggerEnter", ramp);
				break;
			case "fall":
				// Drops the player to y -2 and z 0, keeping x.
				player.transform.position = new Vector3(player.transform.position.x, -2, 0);
				break;
			case "pause":
				// The array copy lets objects be created or destroyed while the message is being
				// sent.
				foreach (GameObject go in EngineHost.objects.ToArray())
					go.SendMessage("OnApplicationPause", true);
				break;
			case "language":
				GameObject list = Find("Language");
				if (list == null)
					return "Language is not shown";
				list.GetComponent<UIPopupList>().selection = arg;
				break;
			case "quit":
				Application.Quit();
				return null;
			case "":
				return null;
			default:
				// Any other text names a button, taken as the whole trimmed line, so unknown verbs
				// end up here.
				GameObject button = Find(command.Trim());
				if (button == null)
					return "no button " + command.Trim() + " is shown";
				button.SendMessage("OnClick");
				break;
		}
		// One frame lets the command's effect appear in the following State.
		EngineHost.Step();
		return null;
	}

	/// <summary>What the example prints after each command.</summary>
	public string State() {
		StringBuilder s = new StringBuilder();
		// The active objects, shared by the labels, speed-line, clones and music sections.
		List<GameObject> live = EngineHost.objects.Where(go => go.activeInHierarchy).ToList();
		// A screen counts only when it and all its parents are active, so UI_ISGOTOSTORE also
		// needs the score-end screen.
		s.Append("screens:").AppendJoin(" ", screens.Where(kv => kv.Value.activeInHierarchy).Select(kv => kv.Key)).AppendLine();
		s.Append("buttons:");
		foreach (GameObject b in buttons.Where(b => b.activeInHierarchy)) {
			Vector3 at = b.transform.localPosition;
			UIImageButton image = b.GetComponent<UIImageButton>();
			// A plain button prints as Help@0,-100; an image button whose sprite has a name adds
			// that name in brackets before the @.
			s.Append(' ').Append(b.name).Append(image != null && !string.IsNullOrEmpty(image.target.spriteName) ? "[" + image.target.spriteName + "]" : "")
				.Append(string.Format(CultureInfo.InvariantCulture, "@{0},{1}", at.x, at.y));
		}
		s.AppendLine().Append("shown:").AppendJoin(" ", watched.Where(go => go.activeInHierarchy).Select(go => go.name)).AppendLine();
		s.AppendLine("labels:");
		foreach (GameObject go in live)
			foreach (UILabel label in go.GetComponents<UILabel>().Where(l => l.enabled))
				s.Append("  ").Append(go.transform.parent.name).Append('/').Append(go.name).Append(": ").AppendLine(label.text.Replace("\n", " "));
		Renderer body = player.player_body[player.player_id].renderer;
		s.AppendFormat("player: {0} at {1} anim={2} material={3}{4}", player.player_gameobjs[player.player_id].name, player.transform.position,
			player.playeranimation[player.player_id].clip, body.material.name, body.enabled ? "" : " (hidden)").AppendLine();
		// Street z is where Platform321 has moved manmenusence. The platform list gives each copy
		// under PlatformCreator. Speed lines counts active ww objects, and the template's own ww
		// never counts.
		s.AppendFormat(CultureInfo.InvariantCulture, "road: street z={0:0.0} platforms z=", player.manmenusence.transform.position.z)
			.AppendJoin(" ", player.platformcreator.transform.Cast<Transform>().Select(t => t.position.z.ToString("0.0", CultureInfo.InvariantCulture)))
			.Append(" speed lines=").Append(live.Count(go => go.name == "ww")).AppendLine();
		// Copies are grouped by name, so three platform copies print as Platform(Clone)x3.
		s.Append("clones:").AppendJoin(" ", live.Where(go => go.name.EndsWith("(Clone)")).GroupBy(go => go.name).Select(g => g.Key + "x" + g.Count())).AppendLine();
		s.Append("music:").AppendJoin(" ", live.SelectMany(go => go.GetComponents<AudioSource>()).Where(a => a.isPlaying)
			.Select(a => string.Format(CultureInfo.InvariantCulture, "{0}({1:0.0})", a.name, a.volume))).AppendLine();
		s.Append("sounds:").AppendJoin(" ", AudioSource.oneShots.Select(c => c.name)).AppendLine();
		// Cleared so each State lists only the one-shots since the previous one.
		AudioSource.oneShots.Clear();
		s.Append("language: ").Append(Localization.instance.currentLanguage);
		// The choices are listed only while the popup button is shown.
		if (Find("Language") != null)
			s.Append(" of ").AppendJoin(", ", Find("Language").GetComponent<UIPopupList>().items);
		return s.ToString();
	}
}
