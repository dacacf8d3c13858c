/*
 * Runs the simulation in a Unity scene. On Start it builds one Country per CountryConfig and gives
 * each the global rule tables; Update then ticks every country once per tickInterval seconds and
 * logs its Food stock with that tick's Food production and consumption.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class WorldSim : MonoBehaviour
{
    private bool autoSimulate = true;
    private float tickInterval = 1f;
    private float tickTimer = 0f;

    
    /// <summary>
    /// Each building type produces its own resource, at productionRate units per building per tick.
    /// </summary>
    public ProductionRule[] globalProductionRules = new ProductionRule[]
    {
        new ProductionRule { building = ResourceType.Gold, output = ResourceType.Gold, productionRate = 10 },
        new ProductionRule { building = ResourceType.Food, output = ResourceType.Food, productionRate = 15 },
        new ProductionRule { building = ResourceType.Wood, output = ResourceType.Wood, productionRate = 12 },
        new ProductionRule { building = ResourceType.Ore, output = ResourceType.Ore, productionRate = 8 },
        new ProductionRule { building = ResourceType.Good, output = ResourceType.Good, productionRate = 5 }
    };

    /// <summary>
    /// perPopulation is units per thousand people per tick; with these defaults only Food and Gold
    /// are consumed.
    /// </summary>
    public ConsumptionRule[] globalConsumptionRules = new ConsumptionRule[]
    {
        new ConsumptionRule { resource = ResourceType.Food, perPopulation = 2f },
        new ConsumptionRule { resource = ResourceType.Gold, perPopulation = 0.5f }
    };



    public CountryConfig[] countryConfigs;
    private Country[] countries;

    void Start()
    {
        initCountries();
        Debug.Log("Debug");
    }

    void Update()
    {
        if (autoSimulate)
        {
            tickTimer += Time.deltaTime;
            if (tickTimer >= tickInterval)
            {
                // Resetting to zero instead of subtracting the interval drops leftover time, so at
                // most one tick runs per frame and ticks drift slightly later than exact
                // intervals.
                tickTimer = 0f;
                tickCountries();
            }
        }
    }





    private void initCountries()
    {
        countries = new Country[countryConfigs.Length];
        for (int i = 0; i < countryConfigs.Length; i++)
        {
            countries[i] = new Country(countryConfigs[i]);
            // Each country gets its own List copied from the arrays, so adding or removing rules
            // for one country leaves the others unchanged.
            countries[i].productionRules = new List<ProductionRule>(globalProductionRules);
            countries[i].consumptionRules = new List<ConsumptionRule>(globalConsumptionRules);

        }
    }
    private void tickCountries()
    {
        for (int i = 0; i < countries.Length; i++)
        {
            countries[i].Tick();
            // The ?. yields null when a Food entry is missing, and the interpolation prints that
            // as empty text.
            Debug.Log($"{countries[i].name} - Food: {countries[i].GetResource(ResourceType.Food)?.value:F1} " + $"(+{countries[i].lastTickProduction.FirstOrDefault(r => r.type == ResourceType.Food)?.value:F1} " + $"-{countries[i].lastTickConsumption.FirstOrDefault(r => r.type == ResourceType.Food)?.value:F1})");
        }
    }


}

[System.Serializable]
public enum CountryType
{
    /// <summary>
    /// Explicit values fix each member's integer, so reordering the members keeps the same stored
    /// numbers.
    /// </summary>
    Avis = 0,
    Arbor = 1,
    Ignus = 2,
    Hiems = 3,
    Haranae = 4,
    Venditor = 5,

}
