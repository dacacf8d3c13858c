// Plays the engine's part: builds the game's scene in code, wired as the inspector would wire it, runs its frames,
// turns typed commands into calls of the game's own handlers and prints what the screen would show.
// Art is a blank placeholder: each Sprite and TMP_Text is a plain object named after its field or its country.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// A power of two, so each frame's delta is exact in a float: "wait 1" runs 64 frames and "wait
// 0.5" runs 32.
const float frameLength = 1f / 64;
// Each panel's wired texts, in wiring order, for Show. Panel must add an object here before Wire
// can use it.
var texts = new Dictionary<GameObject, List<TMP_Text>> ();

GameObject Panel (string name, bool shown) {
    var go = new GameObject (name);
    go.SetActive (shown);
    texts[go] = new List<TMP_Text> ();
    return go;
}

// Gives every public TMP_Text field a blank text named after the field, and sets csGO only on
// types that declare it.
T Wire<T> (GameObject go, GameObject csGO) where T : MonoBehaviour, new () {
    var script = go.AddComponent<T> ();
    foreach (var field in typeof (T).GetFields ().Where (f => f.FieldType == typeof (TMP_Text))) {
        var text = new TMP_Text { name = field.Name };
        field.SetValue (script, text);
        texts[go].Add (text);
    }
    typeof (T).GetField ("csGO")?.SetValue (script, csGO);
    return script;
}

// The player's country: its economy with the Sim panel, the top panel and the player's panel with its three tabs.
var country = Panel ("Country", true);
country.AddComponent<CountrySim> ();
// Sim has no csGO field; it takes the CountrySim that shares its object.
Wire<Sim> (country, null);
Wire<UITopPanel> (Panel ("TopPanel", true), country);
var player = Panel ("PlayerCountry", false);
var controller = player.AddComponent<PlayerCountryController> ();
// The stub has no parenting, so these tabs run their scripts even while PlayerCountry is hidden.
// Building is the tab shown first.
controller.BuildingPanel = Panel ("BuildingPanel", true);
var buildings = Wire<UIBuildingsPanel> (controller.BuildingPanel, country);
Wire<UIFarmBuild> (controller.BuildingPanel, country);
Wire<UISawmillBuild> (controller.BuildingPanel, country);
Wire<UIMineBuild> (controller.BuildingPanel, country);
Wire<UIWorkshopBuild> (controller.BuildingPanel, country);
controller.EconomyPanel = Panel ("EconomyPanel", false);
Wire<UIEconomy> (controller.EconomyPanel, country);
controller.EventPanel = Panel ("EventPanel", false);
var input = new GameObject ("PlayerInput").AddComponent<PlayerInputController> ();
input.playerCountry = player;

// The AI countries: their configs, the details panel that shows them and the world that simulates them.
var details = new GameObject ("CountryDetailsPanel");
details.SetActive (false);
var ai = details.AddComponent<AIUIPanel> ();
ai.countryName = new Image { name = "countryName" };
ai.countryMask = new Image { name = "countryMask" };

CountryConfig Config (string name, int population, float wealth) {
    var config = ScriptableObject.CreateInstance<CountryConfig> ();
    config.name = config.countryName = name;
    config.population = population;
    config.startingWealth = wealth;
    config.countryNameSprite = new Sprite { name = name + " name" };
    config.countryMask = new Sprite { name = name + " mask" };
    return config;
}
// Each assignment also fills the matching AIUIPanel field, so the panel and WorldSim share the
// same configs.
var configs = new[] {
    ai.Arbor = Config ("Arbor", 60000, 900000),
    ai.Ignus = Config ("Ignus", 90000, 1200000),
    ai.Hiems = Config ("Hiems", 40000, 400000),
    ai.Haranae = Config ("Haranae", 75000, 800000),
    ai.Venditor = Config ("Venditor", 120000, 2500000)
};

// The map: one sprite for each country and one for the sea.
var map = new Dictionary<string, OnMouseInput> ();
foreach (var name in Enum.GetNames (typeof (CountryType)).Append ("sea")) {
    var go = new GameObject (name);
    go.AddComponent<SpriteRenderer> ();
    var mouse = go.AddComponent<OnMouseInput> ();
    mouse.normal = new Sprite { name = "normal" };
    mouse.hovered = new Sprite { name = "hovered" };
    mouse.CountryDetailsPanel = details;
    mouse.PlayerDetailsPanel = player;
    mouse.IsSea = name == "sea";
    mouse.IsPlayer = name == nameof (CountryType.Avis);
    // "sea" names no CountryType, so TryParse leaves the default value there.
    Enum.TryParse (name, out mouse.countryType);
    map[name] = mouse;
}

// The main menu and its animated parts.
var mainMenu = new GameObject ("MainMenu");
var animators = new List<Animator> { mainMenu.AddComponent<Animator> () };
var canvasGroup = mainMenu.AddComponent<CanvasGroup> ();
var menu = mainMenu.AddComponent<MainMenu> ();
menu.mainMenu = mainMenu;

GameObject Menu (string name) {
    var go = new GameObject (name);
    animators.Add (go.AddComponent<Animator> ());
    return go;
}
menu.mmMenu = Menu ("mm");
menu.mapMenu = Menu ("map");
menu.logoMenu = Menu ("logo");
menu.gameMenu = Menu ("game");
menu.settingsPanel = new GameObject ("SettingsPanel");
menu.settingsPanel.SetActive (false);

new GameObject ("WorldSim").AddComponent<WorldSim> ().countryConfigs = configs;

var commands = new Dictionary<string, Action> {
    ["build farm"] = buildings.OnFarmBuild,
    ["build sawmill"] = buildings.OnSawmillBuild,
    ["build mine"] = buildings.OnMineBuild,
    ["build workshop"] = buildings.OnWorkshopBuild,
    ["tab building"] = controller.ShowBuilding,
    ["tab economy"] = controller.ShowEconomy,
    ["tab event"] = controller.ShowEvent,
    ["country"] = input.ShowPlayerCountry,
    ["start"] = menu.StartGame,
    ["settings"] = menu.Settings,
    ["quit"] = menu.Quit
};
// Each pass captures its own mouse, so every lambda drives its own sprite.
foreach (var (name, mouse) in map) {
    commands["hover " + name] = () => mouse.OnPointerEnter (new PointerEventData ());
    commands["leave " + name] = () => mouse.OnPointerExit (new PointerEventData ());
    commands["click " + name] = () => mouse.OnPointerDown (new PointerEventData ());
}

string Shown (GameObject go) {
    return go.activeSelf ? "shown" : "hidden";
}

void Show () {
    foreach (var (go, list) in texts) {
        // A hidden panel prints only its state; texts still null are left out.
        Console.WriteLine ($"{go.name}: {Shown (go)} " + string.Join (" ", list.Where (t => go.activeSelf && t.text != null).Select (t => $"{t.name}={t.text}")));
    }
    Console.WriteLine ($"{details.name}: {Shown (details)} countryName={ai.countryName.sprite?.name} countryMask={ai.countryMask.sprite?.name}");
    Console.WriteLine ("Map: " + string.Join (" ", map.Select (c => $"{c.Key}={c.Value.GetComponent<SpriteRenderer> ().sprite.name}")));
    // An animator that never played prints idle.
    Console.WriteLine ("Menus: " + string.Join (" ", animators.Select (a => $"{a.gameObject.name}={a.playing ?? "idle"}")) + $" interactable={canvasGroup.interactable} blocksRaycasts={canvasGroup.blocksRaycasts} {menu.settingsPanel.name}={Shown (menu.settingsPanel)}");
}

// The scene is loaded: its first frame starts every active script.
GameObject.RunFrame (0);
Show ();
string line;
while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
    // Runs of spaces collapse, so "build  farm" still matches.
    var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
    var command = string.Join (" ", words);
    // Invariant culture so "0.5" parses whatever the locale. A wait shorter than half a frame
    // rounds to no frames.
    if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], CultureInfo.InvariantCulture, out var seconds)) {
        Console.WriteLine ("> " + command);
        for (var frame = 0; frame < Math.Round (seconds / frameLength); frame++) {
            GameObject.RunFrame (frameLength);
        }
    } else if (commands.TryGetValue (command, out var action)) {
        Console.WriteLine ("> " + command);
        action ();
        // The next frame draws what the command changed.
        GameObject.RunFrame (0);
    } else {
        // Blank lines pass silently; an unknown command runs no frame and redraws nothing.
        if (command != "") Console.WriteLine ($"unknown command: {command}");
        continue;
    }
    Show ();
}
