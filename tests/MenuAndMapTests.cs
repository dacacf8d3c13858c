/*
 * Checks the player panel's tabs, the map's hover and click handlers, the main menu's buttons and
 * the defaults of a new country config, each in a scene built only from the objects that test
 * touches. Handlers are called directly rather than through pointer events. Only the map and menu
 * tests run a frame before acting, so only those scripts get Start first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuAndMapTests : Scene {
    [Fact]
    public void PlayerPanelShowsOneTabAtATime () {
        // Hidden starts the panel inactive, so the assert below shows that ShowPlayerCountry is
        // what turns it on.
        var player = Hidden ("PlayerCountry");
        var controller = player.AddComponent<PlayerCountryController> ();
        controller.BuildingPanel = new GameObject ("BuildingPanel");
        controller.EconomyPanel = new GameObject ("EconomyPanel");
        controller.EventPanel = new GameObject ("EventPanel");
        var input = new GameObject ("Input").AddComponent<PlayerInputController> ();
        input.playerCountry = player;

        input.ShowPlayerCountry ();
        Assert.True (player.activeSelf);
        controller.ShowEconomy ();
        // Each Show call must leave only its own tab active and the other two hidden, whichever
        // tab was active before.
        Assert.Equal (new[] { false, true, false }, new[] { controller.BuildingPanel.activeSelf, controller.EconomyPanel.activeSelf, controller.EventPanel.activeSelf });
        controller.ShowEvent ();
        Assert.Equal (new[] { false, false, true }, new[] { controller.BuildingPanel.activeSelf, controller.EconomyPanel.activeSelf, controller.EventPanel.activeSelf });
        controller.ShowBuilding ();
        Assert.Equal (new[] { true, false, false }, new[] { controller.BuildingPanel.activeSelf, controller.EconomyPanel.activeSelf, controller.EventPanel.activeSelf });
    }

    [Fact]
    public void MapHoversAndClicksCountries () {
        var details = Hidden ("CountryDetailsPanel");
        var ai = details.AddComponent<AIUIPanel> ();
        ai.countryName = new Image ();
        ai.countryMask = new Image ();
        ai.Arbor = ScriptableObject.CreateInstance<CountryConfig> ();
        ai.Arbor.countryNameSprite = new Sprite { name = "Arbor name" };
        ai.Arbor.countryMask = new Sprite { name = "Arbor mask" };
        var player = Hidden ("PlayerCountry");
        OnMouseInput Country (CountryType type, bool isPlayer = false, bool isSea = false) {
            var go = new GameObject (type.ToString ());
            go.AddComponent<SpriteRenderer> ();
            var input = go.AddComponent<OnMouseInput> ();
            input.normal = new Sprite ();
            input.hovered = new Sprite ();
            input.CountryDetailsPanel = details;
            input.PlayerDetailsPanel = player;
            input.countryType = type;
            input.IsPlayer = isPlayer;
            input.IsSea = isSea;
            return input;
        }
        var arbor = Country (CountryType.Arbor);
        var avis = Country (CountryType.Avis, isPlayer: true);
        // The default type is the enum's zero value; only isSea marks this object as the sea.
        var sea = Country (default, isSea: true);
        // The details and player panels are hidden, so this frame starts only the scripts on the
        // three map objects.
        GameObject.RunFrame (0.1f);
        var renderer = arbor.GetComponent<SpriteRenderer> ();

        Assert.Same (arbor.normal, renderer.sprite);
        // Passing null shows the handlers need nothing from the event data.
        arbor.OnPointerEnter (null);
        Assert.Same (arbor.hovered, renderer.sprite);
        arbor.OnPointerExit (null);
        Assert.Same (arbor.normal, renderer.sprite);

        // Clicking an AI country must open the details panel, leave the player panel closed and
        // copy that country's two sprites from its config into the panel's images.
        arbor.OnPointerDown (null);
        Assert.True (details.activeSelf);
        Assert.False (player.activeSelf);
        Assert.Same (ai.Arbor.countryNameSprite, ai.countryName.sprite);
        Assert.Same (ai.Arbor.countryMask, ai.countryMask.sprite);

        // Only the state after both clicks is checked: the player panel shown and the details
        // panel hidden.
        avis.OnPointerDown (null);
        sea.OnPointerDown (null);
        Assert.True (player.activeSelf);
        Assert.False (details.activeSelf);
    }

    [Fact]
    public void MainMenuStartsTheGameShowsSettingsAndQuits () {
        var main = new GameObject ("MainMenu");
        var mainAnimator = main.AddComponent<Animator> ();
        main.AddComponent<CanvasGroup> ();
        var menu = main.AddComponent<MainMenu> ();
        menu.mainMenu = main;
        Animator Menu (string name, out GameObject go) {
            go = new GameObject (name);
            return go.AddComponent<Animator> ();
        }
        // The out arguments store each new object straight into the menu's fields while the
        // animators are gathered, with the main menu's first.
        var animators = new[] { mainAnimator, Menu ("mm", out menu.mmMenu), Menu ("map", out menu.mapMenu), Menu ("logo", out menu.logoMenu), Menu ("game", out menu.gameMenu) };
        menu.settingsPanel = Hidden ("Settings");
        GameObject.RunFrame (0.1f);

        // StartGame must play the same state on all five animators and leave the main menu's
        // CanvasGroup taking no input.
        menu.StartGame ();
        Assert.All (animators, a => Assert.Equal ("StartGame", a.playing));
        Assert.False (main.GetComponent<CanvasGroup> ().interactable);
        Assert.False (main.GetComponent<CanvasGroup> ().blocksRaycasts);

        // Two calls show that Settings toggles the panel, from hidden to shown and back.
        menu.Settings ();
        Assert.True (menu.settingsPanel.activeSelf);
        menu.Settings ();
        Assert.False (menu.settingsPanel.activeSelf);

        // Only Quit sets Application.quitRequested and nothing resets it, so it stays set for
        // later tests in the same process.
        menu.Quit ();
        Assert.True (Application.quitRequested);
    }

    [Fact]
    public void NewCountryConfigHoldsItsDefaults () {
        var config = ScriptableObject.CreateInstance<CountryConfig> ();

        // Both lists must hold Food, Wood, Ore and Good in that order, with buildings at 10 each
        // and resources at 500 each.
        foreach (var (list, value) in new[] { (config.startingBuildings, 10f), (config.startingResources, 500f) }) {
            Assert.Equal (new[] { ResourceType.Food, ResourceType.Wood, ResourceType.Ore, ResourceType.Good }, list.ConvertAll (r => r.type));
            Assert.All (list, r => Assert.Equal (value, r.value));
        }
    }
}
