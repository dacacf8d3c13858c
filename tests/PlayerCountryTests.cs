/*
 * Drives one player country's CountrySim through whole frames and checks its economy tick, its
 * building purchases and the figures its panels print. The constructor gives each test a fresh
 * active Country object after Scene has dropped all objects. Panels are added with Scene.Add,
 * which points their csGO at that country. The expected numbers follow from the sim's starting
 * state: 24 farms, 3 sawmills, 5 mines, 6 workshops, wealth 2,123,300 and 8,165,453 people.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class PlayerCountryTests : Scene {
    /// <summary>
    /// Rounds each float to one decimal as a double, so that float error in the sums cannot break
    /// the exact array compares.
    /// </summary>
    static double[] Rounded (params float[] values) {
        return System.Array.ConvertAll (values, v => System.Math.Round ((double) v, 1));
    }

    readonly GameObject country;
    readonly CountrySim cs;

    public PlayerCountryTests () {
        country = new GameObject ("Country");
        cs = country.AddComponent<CountrySim> ();
    }

    [Fact]
    public void EconomyTicksOnceEachIntervalFromBuildingsAndRates () {
        // After one half-second frame gross food is still 0, while food storage already reads
        // 554.4.
        GameObject.RunFrame (0.5f);
        Assert.Equal (0, cs.getFoodGross ());
        Assert.Equal (554.4f, cs.getFoodStorageCount ());

        // Two more half-second frames give exactly one tick, since storage has moved by a single
        // net step: food 554.4 + 26.3 = 580.7.
        GameObject.RunFrame (0.5f);
        GameObject.RunFrame (0.5f);
        // 24 farms * 4.5, 3 sawmills * 1.5, 5 mines * 1.1, 6 workshops * 0.5
        Assert.Equal (new[] { 108, 4.5, 5.5, 3 }, Rounded (cs.getFoodGross (), cs.getWoodGross (), cs.getOreGross (), cs.getGoodsGross ()));
        // 8165.453K people: food 0.01, wood 0.5 + 6 workshops * 0.3, ore 6 workshops * 0.4, goods 0.7 + 3 sawmills * 0.1 + 5 mines * 0.3
        Assert.Equal (new[] { 81.7, 4084.5, 2.4, 5717.6 }, Rounded (cs.getFoodNeeds (), cs.getWoodNeeds (), cs.getOreNeeds (), cs.getGoodsNeeds ()));
        // Net is gross minus needs: food 108 − 81.7 = 26.3 and wood 4.5 − 4084.5 = −4080.
        Assert.Equal (new[] { 26.3, -4080, 3.1, -5714.6 }, Rounded (cs.getFoodNet (), cs.getWoodNet (), cs.getOreNet (), cs.getGoodsNet ()));
        // Storage takes net with no floor at zero, so wood and goods end up negative.
        Assert.Equal (new[] { 580.7, -1736.6, 25.4, -5482.2 }, Rounded (cs.getFoodStorageCount (), cs.getWoodStorageCount (), cs.getOreStorageCount (), cs.getGoodsStorageCount ()));
    }

    [Fact]
    public void BuildingsAreBoughtFromWealthAndRefusedWhenItCannotPay () {
        var panel = Add<UIBuildingsPanel> (new GameObject ("BuildingPanel"), country);
        GameObject.RunFrame (0.1f);

        // Each click raises its count by one and takes that building's cost from wealth: farm 100,
        // sawmill 200, mine 600, workshop 500.
        panel.OnFarmBuild ();
        panel.OnSawmillBuild ();
        panel.OnMineBuild ();
        panel.OnWorkshopBuild ();
        Assert.Equal (new[] { 25, 4, 6, 7 }, new[] { cs.getFarmsCount (), cs.getSawmillsCount (), cs.getMinesCount (), cs.getWorkshopsCount () });
        Assert.Equal (2123300 - 100 - 200 - 600 - 500, cs.getWealth ());
        // The wealth assert below shows ChangeXCount charges the unit cost for each building
        // added, so three of each have now been paid for.
        cs.ChangeFarmCount (2);
        cs.ChangeSawmillCount (2);
        cs.ChangeMineCount (2);
        cs.ChangeWorkshopCount (2);
        Assert.Equal (new[] { 27, 6, 8, 9 }, new[] { cs.getFarmsCount (), cs.getSawmillsCount (), cs.getMinesCount (), cs.getWorkshopsCount () });
        Assert.Equal (2123300 - 3 * (100 + 200 + 600 + 500), cs.getWealth ());

        // From 2,119,100 the loop buys 3,531 mines and stops at 500, below a mine's 600, so the
        // next click must change neither the count nor the wealth.
        while (cs.getWealth () > 600) {
            panel.OnMineBuild ();
        }
        var mines = cs.getMinesCount ();
        var wealth = cs.getWealth ();
        panel.OnMineBuild ();
        Assert.Equal (mines, cs.getMinesCount ());
        Assert.Equal (wealth, cs.getWealth ());
    }

    [Fact]
    public void TopPanelShowsWealthAndPopulation () {
        var top = Add<UITopPanel> (new GameObject ("TopPanel"), country);
        GameObject.RunFrame (0.1f);
        // The text is checked after a second frame so that it includes the farm bought in between:
        // 2,123,300 − 100 = 2,123,200.
        cs.ChangeFarmCount (1);
        GameObject.RunFrame (0.1f);

        Assert.Equal ("2,123,200", top.Wealth.text);
        // 8,165,453 people show as 8.17M; the calls below show that up to 999 a number prints
        // whole and from 1000 it prints with two decimals and a unit.
        Assert.Equal ("8.17M", top.Population.text);
        Assert.Equal (new[] { "999", "1.00K", "2.50B" }, new[] { UITopPanel.FormatBigNumber (999), UITopPanel.FormatBigNumber (1000), UITopPanel.FormatBigNumber (2.5e9) });
    }

    [Fact]
    public void BuildingPanelsShowCountsCostsConsumptionAndProduce () {
        var panel = Add<UIBuildingsPanel> (new GameObject ("BuildingPanel"), country);
        var farm = Add<UIFarmBuild> (new GameObject ("Farm"), country);
        var sawmill = Add<UISawmillBuild> (new GameObject ("Sawmill"), country);
        var mine = Add<UIMineBuild> (new GameObject ("Mine"), country);
        var workshop = Add<UIWorkshopBuild> (new GameObject ("Workshop"), country);
        GameObject.RunFrame (0.1f);
        // Right after the click the count still reads 24, so the text takes the new count only on
        // the next frame.
        panel.OnFarmBuild ();
        Assert.Equal ("24", panel.FarmsCountText.text);
        GameObject.RunFrame (0.1f);

        Assert.Equal (new[] { "25", "3", "5", "6" }, new[] { panel.FarmsCountText.text, panel.SawmillsCountText.text, panel.MinesCountText.text, panel.WorkshopsCountText.text });
        Assert.Equal (new[] { "100", "200", "600", "500" }, new[] { panel.FarmsCostsText.text, panel.SawmillsCostsText.text, panel.MinesCostsText.text, panel.WorkshopsCostsText.text });
        Assert.Equal (new[] { "110", "290", "310", "410" }, new[] { panel.SawmillsConsumeText.text, panel.MinesConsumeText.text, panel.WorkshopsConsumeWoodText.text, panel.WorkshopsConsumeOreText.text });
        // Produce texts are the per-building rates times 1000 (farm 4.5 gives 4500), the same
        // rates the tick multiplies by the building counts.
        Assert.Equal (new[] { "4500", "1500", "1100", "500" }, new[] { panel.FarmsProduceText.text, panel.SawmillsProduceText.text, panel.MinesProduceText.text, panel.WorkshopsProduceText.text });
        // The farm panel still reads 24 after the click and a frame, so its count did not follow
        // the purchase.
        Assert.Equal (new[] { "24", "100", "4500" }, new[] { farm.FarmsCountText.text, farm.FarmsCostsText.text, farm.FarmsProduceText.text });
        Assert.Equal (new[] { "3", "200", "110", "1500" }, new[] { sawmill.SawmillsCountText.text, sawmill.SawmillsCostsText.text, sawmill.SawmillsConsumeText.text, sawmill.SawmillsProduceText.text });
        Assert.Equal (new[] { "5", "600", "290", "1100" }, new[] { mine.MinesCountText.text, mine.MinesCostsText.text, mine.MinesConsumeText.text, mine.MinesProduceText.text });
        Assert.Equal (new[] { "6", "500", "310", "410", "500" }, new[] { workshop.WorkshopsCountText.text, workshop.WorkshopsCostsText.text, workshop.WorkshopsConsumeWoodText.text, workshop.WorkshopsConsumeOreText.text, workshop.WorkshopsProduceText.text });
    }

    [Fact]
    public void EconomyAndSimPanelsShowTheLastTick () {
        var sim = Add<Sim> (country);
        var economy = Add<UIEconomy> (new GameObject ("EconomyPanel"), country);
        // A single one-second frame starts both panels and ticks once, giving the same figures as
        // three half-second frames in the economy test.
        GameObject.RunFrame (1f);

        foreach (MonoBehaviour panel in new MonoBehaviour[] { sim, economy }) {
            // Builds the sixteen field names, storage, gross, needs and net each for Food, Wood,
            // Ore and Goods (for example FoodStorageText), and reads them from either panel by
            // reflection.
            var texts = from figure in new[] { "Storage", "Gross", "Needs", "Net" }
                        from resource in new[] { "Food", "Wood", "Ore", "Goods" }
                        select ((TMP_Text) panel.GetType ().GetField (resource + figure + "Text").GetValue (panel)).text;
            Assert.Equal (new[] { "580.7", "-1736.6", "25.4", "-5482.2", "108.0", "4.5", "5.5", "3.0", "81.7", "4084.5", "2.4", "5717.6", "26.3", "-4080.0", "3.1", "-5714.6" }, texts);
        }
        Assert.Equal (new[] { "24", "3", "5", "6" }, new[] { sim.FarmsCountText.text, sim.SawmillsCountText.text, sim.MinesCountText.text, sim.WorkshopsCountText.text });
    }
}
