/*
 * Simulates one country's economy per tick. Building counts drive production into the stockpile,
 * population draws resources out, and the net of the two sets each resource's demand and surplus.
 * Tick runs in a fixed order: it zeroes the per-tick tallies, runs production, then consumption,
 * and finally demand and surplus, which read those tallies. Every per-resource value is a
 * ResourceAmount found by type with FirstOrDefault, so a type missing from a list is skipped
 * without error. productionRules and consumptionRules must be assigned from outside before Tick is
 * called, since neither constructor sets them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class Country
{
    public string name;
    public int population;
    /// <summary>
    /// Building counts keyed by ResourceType; each count is multiplied by a production rule's
    /// productionRate.
    /// </summary>
    public List<ResourceAmount> buildings;
    public List<ResourceAmount> resourceStockpile;
    public List<ResourceAmount> resourceDemand;
    public List<ResourceAmount> resourceSurplus;
    public List<ResourceAmount> currentPrices;
    /// <summary>
    /// Per-tick tallies that Init fills with one zero entry per ResourceType and Tick resets before
    /// recomputing.
    /// </summary>
    public List<ResourceAmount> lastTickProduction  ;
    public List<ResourceAmount> lastTickConsumption;

    public float wealth;
    public float diplomacy;

   
    public List<ProductionRule> productionRules;
    public List<ConsumptionRule> consumptionRules;

    public Country(string name, int population, float wealth, float diplomacy = 0.1f)
    {
        this.name = name;
        this.population = population;
        this.wealth = wealth;
        this.diplomacy = diplomacy;
        this.Init();
  
    }
    /// <summary>
    /// Replaces the empty buildings and stockpile lists from Init with new ResourceAmount objects,
    /// so ticks never change the config's own entries; only types listed in startingResources can
    /// gain production.
    /// </summary>
    public Country(CountryConfig config)
    {
        this.name = config.countryName;
        this.population = config.population;
        this.wealth = config.startingWealth;
        this.diplomacy = config.stratingDiplomacy;
        this.Init();
        this.buildings =   config.startingBuildings.Select(b => new ResourceAmount(b.type, b.value)).ToList();
        this.resourceStockpile = config.startingResources.Select(r => new ResourceAmount(r.type, r.value)).ToList();
    }
    private void Init()
    {
        this.buildings = new List<ResourceAmount>();
        this.resourceStockpile = new List<ResourceAmount>();
        this.resourceDemand = new List<ResourceAmount>();
        this.resourceSurplus = new List<ResourceAmount>();
        this.currentPrices = new List<ResourceAmount>();
        this.lastTickProduction   = new List<ResourceAmount>();
        this.lastTickConsumption = new List<ResourceAmount>();
        // Demand, surplus and both tallies get an entry for every enum value, while buildings,
        // stockpile and currentPrices start empty.
        foreach (ResourceType resourceType in Enum.GetValues(typeof(ResourceType)))
        {
            this.resourceDemand.Add(new ResourceAmount(resourceType, 0));
            this.resourceSurplus.Add(new ResourceAmount(resourceType, 0));
            this.lastTickProduction.Add(new ResourceAmount(resourceType, 0));
            this.lastTickConsumption.Add(new ResourceAmount(resourceType, 0));
        }



    }
  
     public void  Tick()
    {
 
        // Zeroing is needed because production and consumption add to these tallies instead of
        // setting them.
        foreach (var r in lastTickProduction)
        {
            r.value = 0;
        }
        foreach (var c in  lastTickConsumption)
        {
            c.value = 0;
        }


        // Demand and surplus must run last because they read the tallies filled by the two steps
        // before.
        CalculateProduction();
        CalculateConsumption();
        CalculateDemandAndSurplus();

    }

    private void CalculateProduction()
    {
        foreach (var rule in productionRules)
        {
            var building = buildings.FirstOrDefault(b => b.type == rule.building);
            if (building == null || building.value <= 0) continue;

            // For example, 3 Food buildings at rate 15 yield 45 Food this tick.
            float amount = building.value * rule.productionRate;

            var resource = resourceStockpile.FirstOrDefault(r => r.type == rule.output);
            // With no stockpile entry for the output, nothing is stored, but the tally below still
            // records the amount.
            if (resource != null) resource.value += amount;

            // Track production for this tick
            var production = lastTickProduction.FirstOrDefault(r => r.type == rule.output);
            if (production != null) production.value += amount;
        }
    }
    private void CalculateConsumption()
    {
        // Rates are per thousand people, so a population of 5000 gives 5.
        float populationK = this.population / 1000.0f;

        foreach (var rule in consumptionRules)
        {
            // For example, 5 × 2 Food per thousand needs 10 Food.
            float needed = populationK * rule.perPopulation;

            // Consume from stockpile if available
            var resource = resourceStockpile.FirstOrDefault(r => r.type == rule.resource);
            if (resource != null)
            {
                float consumed = Mathf.Min(needed, resource.value);
                resource.value -= consumed;
                // Needing 10 with 6 in stock removes 6 and records 6; without a stockpile entry,
                // the full need is recorded and nothing is removed.
                needed = consumed; // Track actual consumption
            }

           
            var consumption = lastTickConsumption.FirstOrDefault(r => r.type == rule.resource);
            if (consumption != null) consumption.value += needed;
        }
    }

    private void CalculateDemandAndSurplus()
    {
        // Calculate net surplus/demand per resource
        foreach (ResourceType resourceType in Enum.GetValues(typeof(ResourceType)))
        {
            float produced = lastTickProduction.FirstOrDefault(r => r.type == resourceType)?.value ?? 0;
            float consumed = lastTickConsumption.FirstOrDefault(r => r.type == resourceType)?.value ?? 0;
            // For example, 45 produced minus 10 consumed gives a net of 35, which becomes surplus
            // with demand 0; a net of exactly 0 takes the else branch and sets both to 0.
            float net = produced - consumed;

            var demand = resourceDemand.FirstOrDefault(r => r.type == resourceType);
            var surplus = resourceSurplus.FirstOrDefault(r => r.type == resourceType);

            if (net < 0)
            {
                // Country needs more than it produces
                if (demand != null) demand.value = Mathf.Abs(net);
                if (surplus != null) surplus.value = 0;
            }
            else
            {
                // Country produces more than it needs
                if (demand != null) demand.value = 0;
                if (surplus != null) surplus.value = net;
            }
        }
    }




    /// <summary>
    /// Returns null when the stockpile has no entry for that type.
    /// </summary>
    public ResourceAmount GetResource(ResourceType type)
    {
        return this.resourceStockpile.FirstOrDefault(r => r.type == type);
    }
}
public enum ResourceType
{
    Gold, Food, Wood, Ore,Good
}
