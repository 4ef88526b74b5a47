/*
 * Instantiates the level prefab for the current map indexes and walks every transform under it,
 * choosing by the name's token before the first '|'. Start, end, checkpoints and coins go to their
 * controllers; obstacles get their component added and set up from the rest of the name; snow or
 * rain picks the weather; other names are left as they are. After the walk the checkpoint and coin
 * lists are sorted, both weathers follow the bike's body, and the chosen weather starts. reset
 * destroys the instance so the next build starts fresh.
 */
using UnityEngine;

/// <summary>
/// Builds the level of the current map from its prefab and hands each of its objects, by the first
/// token of its name, to the code written for it.
/// </summary>
public class BuildScenes : MonoBehaviour {
	public Controler controler;
	public GameObject snow;
	public GameObject rain;
	public GameObject trigger;
	public GameObject trafficLight;
	public GameObject level;

	public static string levelPath (int big, int small) {
		return "Scene/Level/level" + big + "_" + small;
	}

	public void sceneBuildInit () {
		// For example, big map 0 and small map 0 load "Scene/Level/level0_0".
		level = Instantiate (Resources.Load (levelPath (GameData.bigMapIndex, GameData.smallMapIndex))) as GameObject;
		Motor myMotor = controler.ct_motor.myMotor;
		WindSnowTrigger windSnow = null;
		BaseParticle weather = null;
		foreach (Transform tran in level.GetComponentsInChildren<Transform> ()) {
			string name = tran.name;
			// A name without '|' gives a single token, so str[0] is the whole name; "windsnow|-3"
			// gives "windsnow" and "-3".
			string[] str = name.Split (GlobalDefine.Separator_Para_Array);
			GameObject obj = tran.gameObject;
			switch (str[0]) {
			case "start":
				controler.ct_start.startTransform = tran;
				controler.ct_start.load (controler, obj);
				// Only a fresh start records this spot. A resume keeps the position that the last
				// checkpoint stored.
				if (GamingStorageData.isStartPlay) {
					GamingStorageData.checkPointStartPosition = tran.position;
				}
				break;
			case "end":
				controler.ct_end.endTransform = tran;
				controler.ct_end.createTrigger (trigger);
				controler.ct_end.loadLanuch ();
				break;
			case "checkpoint":
				controler.ct_checkPoint.checkPointList.Add (tran);
				controler.ct_checkPoint.createTrigger (Instantiate (trafficLight) as GameObject, trigger, tran, Vector3.zero, -100, 100);
				// The tokens are found anywhere in the name, so one checkpoint can carry several
				// teaching triggers, as in "checkpoint|brake|nitro".
				if (name.Contains ("brake")) controler.ct_checkPoint.createBrakeTrigger (trigger, tran);
				if (name.Contains ("handle")) controler.ct_checkPoint.createHandleTrigger (trigger, tran);
				if (name.Contains ("titl")) controler.ct_checkPoint.createTitlTrigger (trigger, tran);
				if (name.Contains ("nitro")) controler.ct_checkPoint.createNitroTrigger (trigger, tran);
				break;
			case "coin":
				controler.ct_coin.coinList.Add (tran);
				obj.GetComponentInChildren<Coin> ().controler = controler;
				break;
			case "bomb":
				obj.AddComponent<Bomb> ().controler = controler;
				break;
			case "crashplate":
				CrashPlate plate = obj.AddComponent<CrashPlate> ();
				plate.controler = controler;
				plate.myMotor = myMotor;
				break;
			case "bounce":
				obj.AddComponent<Bouncing> ().buildBounce (name, controler);
				break;
			case "fan":
				Fan fan = obj.AddComponent<Fan> ();
				fan.ct_motor = controler.ct_motor;
				fan.createFan (trigger, name, level);
				break;
			case "lift0": case "lift1": case "lift2": case "lift3":
				// str[0][4] is the character after "lift"; for "lift2", '2' - '0' gives 2.
				obj.AddComponent<Lift> ().createLiftTrigger (controler, str[0][4] - '0', name);
				break;
			case "cf-xza": case "stayobj":
				MoveObj block = obj.AddComponent<MoveObj> ();
				// Both names get a MoveObj, and only "stayobj" sets isStay.
				block.isStay = str[0] == "stayobj";
				block.createMoveTrigger (name);
				break;
			case "firebucket":
				obj.AddComponent<MoveObj> ().createMoveTrigger (trigger, name, 0);
				break;
			case "movetrigger":
				obj.AddComponent<MoveObj> ().createMoveTrigger (trigger, name, 1);
				break;
			case "swingplate":
				obj.AddComponent<JointMoveObj> ().createJoint (name, 0);
				break;
			case "rockplate":
				JointMoveObj rock = obj.AddComponent<JointMoveObj> ();
				rock.myBiker = controler.ct_biker.myBiker;
				rock.createJoint (name, 1);
				break;
			case "triggerbucket":
				obj.AddComponent<TriggerBucket> ().buildTrigger (controler, name);
				break;
			case "rollbucket": case "cf-gtb":
				obj.AddComponent<RotateBucket> ().buildBucket (name, myMotor, 0);
				break;
			case "cf-gtab":
				obj.AddComponent<RotateBucket> ().buildBucket (name, myMotor, 1);
				break;
			case "pillow":
				obj.AddComponent<RotateBucket> ().buildBucket (name, myMotor, 2);
				break;
			case "bridge":
				obj.AddComponent<Brige> ().buildBrige (myMotor, name);
				break;
			case "pipe":
				obj.AddComponent<Concretepipe> ().addMessage (trigger);
				break;
			case "sea":
				obj.AddComponent<SeaTrigger> ().controler = controler;
				break;
			case "windsnow":
				// Zones come in pairs sharing the first one's particle, its child: the first starts the
				// wind-snow going forward, the second ends it.
				WindSnowTrigger zone = obj.AddComponent<WindSnowTrigger> ();
				zone.ct_game = controler.ct_game;
				// A missing second token gives a force of 0. A negative force marks the wind-snow
				// as running the other way.
				zone.force = str.Length > 1 ? Func.parseStr (str[1]) : 0;
				zone.isNegativeDirectionSnowWind = zone.force < 0;
				// windSnow holds a first zone that is still waiting for its partner. Pairing
				// depends on the walk meeting the two zones one after the other.
				if (windSnow == null) {
					// The loop leaves the last child as the particle.
					foreach (Transform child in tran) {
						zone.particle = child.gameObject;
					}
					zone.particle.active = false;
					zone.isTriggerStart = true;
					windSnow = zone;
				} else {
					// The pair is linked both ways, and windSnow is cleared so the next zone
					// starts a new pair. A last zone with no partner stays unlinked.
					zone.particle = windSnow.particle;
					zone.windSnowTrigger = windSnow;
					windSnow.windSnowTrigger = zone;
					windSnow = null;
				}
				break;
			case "snow":
				weather = snow.GetComponent<BaseParticle> ();
				break;
			case "rain":
				weather = rain.GetComponent<BaseParticle> ();
				break;
			}
		}
		// Sorted after the walk, because children come in hierarchy order, not in track order.
		controler.ct_checkPoint.sortCheckPoint ();
		controler.ct_coin.sortCoin ();

		// The weather follows the bike.
		snow.GetComponent<BaseParticle> ().startTransform = myMotor.motorRigidbody.transform;
		// Both weathers get the bike to follow even when the level has neither, so either one can
		// still be started later.
		rain.GetComponent<BaseParticle> ().startTransform = myMotor.motorRigidbody.transform;
		// If a level names both snow and rain, the one met later in the walk is the one that
		// starts.
		if (weather != null) {
			weather.start ();
		}
	}

	public void reset () {
		Destroy (level);
	}

	/// <summary>The weather ends over the results.</summary>
	public void result () {
		controler.ct_particle.reset ();
	}

	/// <summary>The start light is no longer needed.</summary>
	public void hideSth () {
		controler.ct_start.startTransform.gameObject.active = false;
	}
}
