// Stand-in for the game scene and its prefabs as the Unity editor would save them (no art: each
// model is a blank placeholder). load() builds the scene with its inspector links and registers the
// prefabs that Resources.Load serves; the other calls make the level objects a host puts in a level.
using System;
using System.Reflection;
using UnityEngine;

public static class GameScene {
	static T add<T> (string name, Transform parent) where T : Component, new() {
		GameObject go = new GameObject (name);
		go.transform.setParent (parent);
		return go.AddComponent<T> ();
	}

	static GameObject asset (GameObject go) {
		PlayerLoop.leave (go);
		return go;
	}

	static GUIText text (string name, Transform parent) {
		return add<GUIText> (name, parent);
	}

	/// <summary>A GUI texture at a place given as a fraction of the screen, scaled to the screen; in a
	/// prefab it is scaled on each copy, as a prefab saved by the editor has run nothing.</summary>
	static GUITexture gui (string name, Transform parent, float x, float y, float width, float height, bool prefab = false) {
		GUITexture texture = add<GUITexture> (name, parent);
		texture.transform.position = new Vector3 (x, y, 0);
		texture.pixelInset = new Rect (0, 0, width, height);
		texture.gameObject.addComponent (typeof(GUI_Scale), !prefab);
		return texture;
	}

	static Rigidbody body (string name, Transform parent, float mass) {
		Rigidbody body = add<Rigidbody> (name, parent);
		body.mass = mass;
		// The ground holds the bike up in the engine; here the host moves it.
		body.useGravity = false;
		body.gameObject.AddComponent<BoxCollider> ();
		return body;
	}

	static GameObject launcher (string name) {
		OverParticle launcher = add<OverParticle> (name, null);
		launcher.myParticleSystem = add<ParticleSystem> ("fire", launcher.transform);
		launcher.spark = add<ParticleSystem> ("spark", launcher.transform);
		// The fireworks wait until they are fired.
		foreach (ParticleSystem particle in new ParticleSystem[] { launcher.myParticleSystem, launcher.spark }) {
			particle.playOnAwake = false;
			particle.Stop ();
		}
		return asset (launcher.gameObject);
	}

	static GameObject light (string name, Transform parent) {
		GameObject light = new GameObject (name);
		light.transform.setParent (parent);
		add<Renderer> ("xia", light.transform);
		add<Renderer> ("shang", light.transform);
		return light;
	}

	static void registerPrefabs () {
		foreach (string name in new string[] { "muban", "yanwu", "explosion", "Fire", "feng" }) {
			Resources.Register ("Scene/Particle/" + name, add<ParticleSystem> (name, null).gameObject);
		}
		Resources.Register ("Scene/DecomposeScene/prefabs/daoju/teshu/shuiniguan", add<Renderer> ("shuiniguan", null).gameObject);
		StoreUI store = add<StoreUI> ("StoreUI", null);
		for (int i = 0; i < BillManager.GOODS_COUNT; i++) {
			gui ("goods" + i, store.transform, 0.1f + 0.13f * i, 0.4f, 90, 90, true).gameObject.AddComponent<GUIText> ();
		}
		gui ("close", store.transform, 0.9f, 0.8f, 50, 50, true);
		Resources.Register ("GUI/Common/StoreUI", store.gameObject);
	}

	// The inspector links: each Controler field to the scene's part of that type, and each part's
	// controler to the Controler.
	static void link (Controler controler) {
		foreach (GameObject go in PlayerLoop.world) {
			foreach (Component c in go.components) {
				FieldInfo field = c.GetType ().GetField ("controler");
				if (field != null) field.SetValue (c, controler);
				foreach (FieldInfo link in typeof(Controler).GetFields ()) {
					if (link.FieldType == c.GetType ()) link.SetValue (controler, c);
				}
			}
		}
	}

	/// <summary>Builds the game scene; the first frame starts the run of the registered level.</summary>
	public static Controler load () {
		registerPrefabs ();
		add<LoadingUI> ("LoadingUI", null);
		Controler controler = add<Controler> ("Controler", null);
		foreach (Type part in new Type[] { typeof(CT_GetReady), typeof(CT_Biker), typeof(CT_Motor), typeof(CT_BikerAnimation),
			typeof(CT_CheckPoint), typeof(CT_Coin), typeof(CT_Particle), typeof(CT_Start), typeof(CT_MotorCheck), typeof(CT_End),
			typeof(CT_Result), typeof(CT_Acceleration), typeof(CT_Mission), typeof(CT_LightMapping), typeof(CT_Pause), typeof(CT_Material) }) {
			controler.gameObject.addComponent (part);
		}
		link (controler);

		MotorBiker motorBiker = add<MotorBiker> ("MotorBiker", null);
		Motor motor = add<Motor> ("Motor", motorBiker.transform);
		motor.motorRigidbody = body ("body", motor.transform, 80);
		motor.frontForkRigidbody = body ("frontFork", motor.transform, 10);
		motor.motorSupportRigidbody = body ("support", motor.transform, 10);
		motor.frontWheel = add<Wheel> ("frontWheel", motor.transform);
		motor.frontWheel.transform.localPosition = new Vector3 (0, 0.4f, 0.8f);
		motor.backWheel = add<Wheel> ("backWheel", motor.transform);
		motor.backWheel.transform.localPosition = new Vector3 (0, 0.4f, -0.8f);
		Func.setLayer (motor.gameObject, "motor");
		Biker biker = add<Biker> ("Biker", motorBiker.transform);
		biker.root = new GameObject ("Bip01").transform;
		biker.root.parent = biker.transform;
		biker.root.localPosition = new Vector3 (0, 1.2f, 0);
		Func.setLayer (biker.gameObject, "biker");
		controler.ct_motor.myMotor = motor;
		controler.ct_motor.motorBiker = motorBiker;
		controler.ct_biker.motorBiker = motorBiker;
		controler.ct_biker.myBiker = biker;

		FollowMotor follow = add<FollowMotor> ("Main Camera", null);
		follow.camera = follow.gameObject.AddComponent<Camera> ();
		follow.flameShake = follow.gameObject.AddComponent<FlameShake> ();
		add<Audio> ("Audio", null);

		GamingDisplayUI hud = add<GamingDisplayUI> ("GamingDisplayUI", null);
		hud.timeText = text ("time", hud.transform);
		hud.coinText = text ("coin", hud.transform);
		hud.checkPointText = text ("checkPoint", hud.transform);
		hud.extraTimeText = text ("extraTime", hud.transform);
		add<GamingClickUI> ("GamingClickUI", null);
		TeachUI teach = add<TeachUI> ("TeachUI", null);
		teach.hintText = text ("hint", teach.transform);
		ResultDisplayUI result = add<ResultDisplayUI> ("ResultDisplayUI", null);
		result.timeText = text ("time", result.transform);
		result.coinText = text ("coin", result.transform);
		add<ResultClickUI> ("ResultClickUI", null);
		controler.pauseDisplayUI = add<PauseDisplayUI> ("PauseDisplayUI", null);
		DieClickUI die = add<DieClickUI> ("DieClickUI", null);
		die.continuePic = gui ("continue", die.transform, 0.45f, 0.4f, 100, 60);
		// The screens that wait for their moment are saved hidden.
		foreach (Component hidden in new Component[] { hud.extraTimeText, teach.hintText, result, controler.pauseDisplayUI, die.continuePic }) {
			hidden.gameObject.active = false;
		}

		CommonClickUI bar = add<CommonClickUI> ("CommonClickUI", null);
		bar.sign = 41;
		bar.coinText = text ("coin", bar.transform);
		bar.starText = text ("star", bar.transform);
		bar.addCoinPic = gui ("addCoin", bar.transform, 0.3f, 0.9f, 40, 40);
		bar.adPic = gui ("ad", bar.transform, 0.5f, 0.9f, 40, 40);
		bar.adCoin = gui ("adCoin", bar.transform, 0.56f, 0.9f, 20, 20);
		bar.adText1 = text ("adText1", bar.transform);
		bar.adText2 = text ("adText2", bar.transform);
		bar.adAvailable = new Texture { name = "adAvailable" };
		bar.adUnAvailable = new Texture { name = "adUnAvailable" };
		bar.ADRewardObj = gui ("adReward", bar.transform, 0.3f, 0.3f, 300, 200).gameObject;
		add<BillManager> ("BillManager", null);
		add<Platform> ("Platform", null);

		SnowParticle snow = add<SnowParticle> ("Snow", null);
		YuParticle rain = add<YuParticle> ("Rain", null);
		controler.ct_particle.weather = new BaseParticle[] { snow, rain };
		foreach (BaseParticle weather in controler.ct_particle.weather) {
			weather.gameObject.AddComponent<ParticleSystem> ();
			weather.gameObject.active = false;
		}
		foreach (FieldInfo field in typeof(CT_Material).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			field.SetValue (controler.ct_material, new Material { name = field.Name });
		}

		CT_End end = controler.ct_end;
		end.line = asset (new GameObject ("line"));
		end.door = asset (new GameObject ("door"));
		end.smallLanuchBase = launcher ("smallLanuch");
		for (int i = 0; i < end.lanuchSideBase.Length; i++) {
			end.lanuchSideBase[i] = launcher ("lanuchSide" + i);
		}
		GameObject trigger = new GameObject ("trigger");
		trigger.AddComponent<BoxCollider> ().isTrigger = true;
		trigger.transform.localScale = new Vector3 (10, 1, 1);

		CT_Game game = add<CT_Game> ("CT_Game", null);
		game.scene = game.gameObject.AddComponent<BuildScenes> ();
		game.scene.snow = snow.gameObject;
		game.scene.rain = rain.gameObject;
		game.scene.trigger = asset (trigger);
		game.scene.trafficLight = asset (light ("trafficLight", null));

		link (controler);
		return controler;
	}

	/// <summary>A level object: a placeholder model with a box collider.</summary>
	public static GameObject part (string name, Transform parent, Vector3 position, Vector3 scale) {
		GameObject part = add<BoxCollider> (name, parent).gameObject;
		part.AddComponent<Renderer> ();
		part.transform.position = position;
		part.transform.localScale = scale;
		return part;
	}

	/// <summary>The start object; its last child is the start light.</summary>
	public static GameObject start (Transform parent, Vector3 position) {
		GameObject start = new GameObject ("start");
		start.transform.parent = parent;
		start.transform.position = position;
		light ("light", start.transform);
		return start;
	}

	/// <summary>A coin: its gold carries the Coin, with the burst beside it.</summary>
	public static GameObject coin (Transform parent, Vector3 position) {
		GameObject coin = new GameObject ("coin");
		coin.transform.parent = parent;
		coin.transform.position = position;
		Coin gold = add<Coin> ("gold", coin.transform);
		gold.gold = gold.gameObject;
		gold.gameObject.AddComponent<Animation> ();
		gold.gameObject.AddComponent<BoxCollider> ().isTrigger = true;
		gold.particle = add<ParticleSystem> ("burst", coin.transform);
		return coin;
	}
}
