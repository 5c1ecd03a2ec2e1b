// Plays the Unity engine's part: builds the objects that the game's scenes hold, sends Start,
// then reads commands from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// Holds every object by name so that commands can address it; making a second object with the same
// name replaces the first in this map.
var objects = new Dictionary<string, GameObject>();
GameObject Make(string name, bool active = true)
{
	var go = new GameObject(name);
	go.SetActive(active);
	return objects[name] = go;
}

// Wires the scripts' public fields as the scene would, before any Start runs, because AddComponent
// has already sent Awake.
var store = Make("Store").AddComponent<Purchaser>();
store.restoreBtnObj = Make("RestoreButton");
store.toHideMenu = Make("Menu", false);
var ads = Make("Ads").AddComponent<UnityAdsExample>();
ads.levelFailedObj = Make("LevelFailed");
ads.controllObj = Make("Controls", false);
Make("Chartboost").AddComponent<chart_Ads>();
Make("ChartboostAds").AddComponent<ChatboostAds>();
Make("StartPrompt").AddComponent<StartPromp>().splashScreen = Make("Splash");
var car = Make("PlayerCar").AddComponent<RCCCarController>();
car.gasPedalUI = Make("GasPedal").AddComponent<RCCUIController>();
car.brakePedalUI = Make("BrakePedal").AddComponent<RCCUIController>();
var level = Make("LevelManager").AddComponent<LevelManager>();
level.playerCar = car.gameObject;
level.PlayerSrObj = car;
level.levelReward = 500;
Make("LevelSelect").AddComponent<LevelSelect>().EarnFreeMenuObj = Make("EarnFreeMenu");
// Start is sent only after every object exists and every field is set.
foreach (var go in objects.Values)
	go.SendMessage("Start");

string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	// The wait, get and active commands are checked first, so an object with one of those names
	// can't take a two-word message. Any other line sends its second word as a message to the
	// named object, with an optional third word parsed as an int, then a bool, then a string (for
	// example "Store BuyCarPack1").
	try
	{
		// "wait 0.5" sets deltaTime to 0.5 and sends one Update to every object, active or not.
		// The number is parsed with the invariant culture, so the decimal point reads the same on
		// every machine.
		if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
		{
			Time.deltaTime = seconds;
			foreach (var go in objects.Values)
				go.SendMessage("Update");
		}
		else if (words.Length == 2 && words[0] == "get")
			Console.WriteLine(words[1] + " " + PlayerPrefs.GetInt(words[1]));
		else if (words.Length == 2 && words[0] == "active" && objects.TryGetValue(words[1], out var shown))
			Console.WriteLine(words[1] + (shown.activeSelf ? " active" : " inactive"));
		else if (words.Length is 2 or 3 && objects.TryGetValue(words[0], out var target))
			target.SendMessage(words[1], words.Length == 2 ? null
				: int.TryParse(words[2], out var number) ? number
				: bool.TryParse(words[2], out var flag) ? flag : words[2]);
		else
			Console.WriteLine("Unknown object or command: " + line);
	}
	catch (Exception e)
	{
		// A failing command prints its error and the loop goes on. Send invokes without wrapping,
		// so the message is the script's own exception.
		Console.WriteLine(line + ": " + e.Message);
	}
}
