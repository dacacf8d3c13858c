/*
 * Runs a WorldSim over two AI countries for one second, then reads its private countries array by
 * reflection. It checks one tick of production, consumption, demand and surplus, and the food line
 * each country logs. Console output is captured while the frames run and restored right after.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldSimTests : Scene {
    [Fact]
    public void EachSecondEveryCountryProducesConsumesAndRecordsDemandAndSurplus () {
        CountryConfig Config (string name, int population) {
            var config = ScriptableObject.CreateInstance<CountryConfig> ();
            config.countryName = name;
            config.population = population;
            return config;
        }
        var world = new GameObject ("World").AddComponent<WorldSim> ();
        world.countryConfigs = new[] { Config ("Arbor", 100000), Config ("Ignus", 1000000) };
        var log = new System.IO.StringWriter ();
        var stdout = System.Console.Out;
        System.Console.SetOut (log);
        // Two half-second frames make the one second that gives a single tick.
        GameObject.RunFrame (0.5f);
        GameObject.RunFrame (0.5f);
        System.Console.SetOut (stdout);

        var countries = (Country[]) typeof (WorldSim).GetField ("countries", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (world);
        float[] Values (System.Collections.Generic.List<ResourceAmount> list) {
            // −1 marks a resource that has no entry in the list, as gold has none in the
            // stockpile.
            return new[] { ResourceType.Gold, ResourceType.Food, ResourceType.Wood, ResourceType.Ore, ResourceType.Good }.Select (t => list.FirstOrDefault (r => r.type == t)?.value ?? -1).ToArray ();
        }
        // 10 of each building but gold; 100K people eat 200 food and want 50 gold, which no stockpile holds.
        var arbor = countries[0];
        // Arbor's food is 500 + 150 − 200 = 450; the other resources only gain, for example wood
        // 500 + 120 = 620.
        Assert.Equal (new float[] { -1, 450, 620, 580, 550 }, Values (arbor.resourceStockpile));
        Assert.Equal (new float[] { 0, 150, 120, 80, 50 }, Values (arbor.lastTickProduction));
        Assert.Equal (new float[] { 50, 200, 0, 0, 0 }, Values (arbor.lastTickConsumption));
        Assert.Equal (new float[] { 50, 50, 0, 0, 0 }, Values (arbor.resourceDemand));
        Assert.Equal (new float[] { 0, 0, 120, 80, 50 }, Values (arbor.resourceSurplus));
        // The config asset keeps its starting data.
        Assert.Equal (500, world.countryConfigs[0].startingResources[0].value);
        // 1M people want 2000 food but only the 650 held are eaten.
        var ignus = countries[1];
        // Ignus eats all of its 650 food (500 held plus 150 produced) and is left with none.
        Assert.Equal (0, ignus.GetResource (ResourceType.Food).value);
        Assert.Equal (new float[] { 500, 650, 0, 0, 0 }, Values (ignus.lastTickConsumption));
        Assert.Equal (new float[] { 500, 500, 0, 0, 0 }, Values (ignus.resourceDemand));
        // Under a Debug header, each country logs its food stockpile with that tick's production
        // and consumption.
        Assert.Equal ("Debug\nArbor - Food: 450.0 (+150.0 -200.0)\nIgnus - Food: 0.0 (+150.0 -650.0)\n", log.ToString ().Replace ("\r", ""));
    }
}
