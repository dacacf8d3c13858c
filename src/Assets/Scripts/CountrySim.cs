/*
 * Simulates one country's economy. Once per tickInterval of play time, Update calls
 * ProductionPerTick, which turns building counts into output and population and buildings into
 * consumption, then adds the difference to each store. Each tick's figures stay in fields that the
 * UI scripts read through the get methods every frame. Only the ChangeXCount methods change wealth
 * and, after DebugData seeds them in Start, the building counts. Population keeps its initial
 * value.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CountrySim : MonoBehaviour {

    /// <summary>
    /// Seconds since the last tick. It is reset to zero rather than reduced by the interval, so
    /// time past tickInterval is dropped and at most one tick runs per frame.
    /// </summary>
    private float tickTimer = 0f;
    private int FarmsCount;
    private int SawmillsCount;
    private int MinesCount;
    private int WorkshopsCount;

    private double population = 8165453; // 8 million
    private double wealth = 2123300;

    /// <summary>
    /// Changed only by ProductionPerTick. Nothing clamps them, so a negative net keeps driving a
    /// store further below zero.
    /// </summary>
    private float FoodStorage;
    private float WoodStorage;
    private float OreStorage;
    private float GoodsStorage;

    /// <summary>
    /// Figures from the latest tick only; they are overwritten each tick and are zero before the
    /// first one.
    /// </summary>
    private float FoodProducedLastTick;
    private float WoodProducedLastTick;
    private float OreProducedLastTick;
    private float GoodsProducedLastTick;

    private float FoodConsumedLastTick;
    private float WoodConsumedLastTick;
    private float OreConsumedLastTick;
    private float GoodsConsumedLastTick;

    private float FoodNetLastTick;
    private float WoodNetLastTick;
    private float OreNetLastTick;
    private float GoodsNetLastTick;

    private bool autoSimulate = true;

    // Tick settings
    private float tickInterval = 1f; // seconds

    // Costs
    private int FarmCost = 100;
    private int SawmillCost = 200;
    private int MineCost = 600;
    private int WorkshopCost = 500;

    // Produce
    private int FarmProduce = 4500;
    /// <summary>
    /// These whole numbers, like FarmProduce above, are only returned by getters for display.
    /// ProductionPerTick works from the BaseProdRate and ConsumedRate fields instead.
    /// </summary>
    private int SawmillProduce = 1500;
    private int MineProduce = 1100;
    private int WorkshopProduce = 500;

    // Consume
    private int SawmillConsumeGoods = 110;
    private int MinesConsumeGoods = 290;
    private int WorkshopConsumeWood = 310;
    private int WorkshopConsumeOre = 410;

    // Rates
    private float FarmBaseProdRate = 4.5f;
    private float SawmillBaseProdRate = 1.5f;
    private float MineBaseProdRate = 1.1f;
    private float WorkshopBaseProdRate = 0.5f;

    /// <summary>
    /// Applied per thousand people, since ProductionPerTick divides population by 1000 first. Ore
    /// has no population rate and is consumed only by workshops.
    /// </summary>
    private float FoodConsumedRatePerPopulation = 0.01f;
    private float WoodConsumedRatePerPopulation = 0.5f;
    private float GoodsConsumedRatePerPopulation = 0.7f;

    /// <summary>
    /// Upkeep per building per tick, added on top of the population share. Farms have none.
    /// </summary>
    private float GoodsConsumedRatePerSawmill = 0.1f;
    private float GoodsConsumedRatePerMines = 0.3f;
    private float WoodConsumedRatePerWorkshops = 0.3f;
    private float OreConsumedRatePerWorkshops = 0.4f;

    // Price
    private float FoodBasePrice = 2.3f;
    private float WoodBasePrice = 20.4f;
    private float OreBasePrice = 40.5f;
    private float GoodBasePrice = 80.4f;

    public double getWealth () {
        return wealth;
    }
    public double getPopulation () {
        return population;
    }

    /// <summary>
    /// Seeds the debug building counts and storage before any tick runs; population and wealth come
    /// from the field initializers.
    /// </summary>
    void Start () {
        DebugData ();
    }

    void Update () {
        if (autoSimulate) {
            tickTimer += Time.deltaTime;
            if (tickTimer >= tickInterval) {
                tickTimer = 0f;
                ProductionPerTick ();
            }
        }
    }

    private void DebugData () {
        FarmsCount = 24;
        SawmillsCount = 3;
        MinesCount = 5;
        WorkshopsCount = 6;
        FoodStorage = 554.4f;
        WoodStorage = 2343.4f;
        OreStorage = 22.3f;
        GoodsStorage = 232.46f;
    }

    /// <summary>
    /// With the debug state (24 farms, 3 sawmills, 5 mines, 6 workshops, population 8165453), one
    /// tick gives food 24 × 4.5 = 108 produced against 0.01 × 8165.453 ≈ 81.65 needed, for a net of
    /// about +26.35. Wood gives 4.5 produced against 4082.73 + 6 × 0.3 = 4084.53 needed, for a net
    /// of about -4080.03. Ore gives 5.5 against 6 × 0.4 = 2.4, for a net of 3.1.
    /// </summary>
    public void ProductionPerTick () {
        FoodProducedLastTick = FarmsCount * FarmBaseProdRate;
        WoodProducedLastTick = SawmillsCount * SawmillBaseProdRate;
        OreProducedLastTick = MinesCount * MineBaseProdRate;
        GoodsProducedLastTick = WorkshopsCount * WorkshopBaseProdRate;

        double populationK = this.population / 1000.0;

        FoodConsumedLastTick = this.FoodConsumedRatePerPopulation * (float)populationK;
        WoodConsumedLastTick = this.WoodConsumedRatePerPopulation * (float)populationK;
        GoodsConsumedLastTick = this.GoodsConsumedRatePerPopulation * (float)populationK;

        // Building upkeep is added onto the population share, so these lines must come after the
        // assignments above.
        GoodsConsumedLastTick += this.GoodsConsumedRatePerSawmill * SawmillsCount;
        GoodsConsumedLastTick += this.GoodsConsumedRatePerMines * MinesCount;
        WoodConsumedLastTick += this.WoodConsumedRatePerWorkshops * WorkshopsCount;
        // Assigned, not added: ore has no population share, so the ore total starts from zero each
        // tick.
        OreConsumedLastTick = this.OreConsumedRatePerWorkshops * WorkshopsCount;

        FoodNetLastTick = FoodProducedLastTick - FoodConsumedLastTick;
        WoodNetLastTick = WoodProducedLastTick - WoodConsumedLastTick;
        OreNetLastTick = OreProducedLastTick - OreConsumedLastTick;
        GoodsNetLastTick = GoodsProducedLastTick - GoodsConsumedLastTick;

        // With the debug values, wood falls from 2343.4 to about -1736.6 on the first tick and
        // keeps dropping after that.
        FoodStorage += FoodNetLastTick;
        WoodStorage += WoodNetLastTick;
        OreStorage += OreNetLastTick;
        GoodsStorage += GoodsNetLastTick;
    }

    // STORAGE
    public int getFarmsCount () {
        return FarmsCount;
    }
    public int getSawmillsCount () {
        return SawmillsCount;
    }
    public int getMinesCount () {
        return MinesCount;
    }
    public int getWorkshopsCount () {
        return WorkshopsCount;
    }
    public float getFoodStorageCount () {
        return FoodStorage;
    }
    public float getWoodStorageCount () {
        return WoodStorage;
    }
    public float getOreStorageCount () {
        return OreStorage;
    }
    public float getGoodsStorageCount () {
        return GoodsStorage;
    }

    // GENERATION
    public float getFoodGross () {
        return FoodProducedLastTick;
    }
    public float getWoodGross () {
        return WoodProducedLastTick;
    }
    public float getOreGross () {
        return OreProducedLastTick;
    }
    public float getGoodsGross () {
        return GoodsProducedLastTick;
    }

    // NEEDS
    public float getFoodNeeds () {
        return FoodConsumedLastTick;
    }
    public float getWoodNeeds () {
        return WoodConsumedLastTick;
    }
    public float getOreNeeds () {
        return OreConsumedLastTick;
    }
    public float getGoodsNeeds () {
        return GoodsConsumedLastTick;
    }

    // PROFIT
    public float getFoodNet () {
        return FoodNetLastTick;
    }
    public float getWoodNet () {
        return WoodNetLastTick;
    }
    public float getOreNet () {
        return OreNetLastTick;
    }
    public float getGoodsNet () {
        return GoodsNetLastTick;
    }

    // PRODUCE RATE
    public float getFarmProdRate () {
        return FarmBaseProdRate;
    }
    public float getSawmillProdRate () {
        return SawmillBaseProdRate;
    }
    public float getMineProdRate () {
        return MineBaseProdRate;
    }
    public float getWorkshopProdRate () {
        return WorkshopBaseProdRate;
    }

    // CONSUME RATE
    public float getFarmConsumeRate () {
        return 0;
    }
    public float getSawmillConsumeRate () {
        return GoodsConsumedRatePerSawmill;
    }
    public float getMineConsumeRate () {
        return GoodsConsumedRatePerMines;
    }
    public float getWorkshopConsumeWoodRate () {
        return WoodConsumedRatePerWorkshops;
    }
    public float getWorkshopConsumeOreRate () {
        return OreConsumedRatePerWorkshops;
    }
    /// <summary>
    /// Buys count farms only if wealth is strictly greater than the total cost, so exactly matching
    /// wealth is refused: with wealth 100, one farm at 100 is rejected. On refusal nothing changes
    /// and nothing is reported. A negative count passes whenever wealth is positive; it lowers the
    /// count and adds the cost back to wealth.
    /// </summary>
    public void ChangeFarmCount (int count) {
        if (wealth > (FarmCost * count)) {
            FarmsCount += count;
            wealth -= FarmCost * count;
        }
    }
    /// <summary>
    /// Same rule as ChangeFarmCount, at 200 per sawmill.
    /// </summary>
    public void ChangeSawmillCount (int count) {
        if (wealth > (SawmillCost * count)) {
            SawmillsCount += count;
            wealth -= this.SawmillCost * count;
        }
    }
    /// <summary>
    /// Same rule, at 600 per mine.
    /// </summary>
    public void ChangeMineCount (int count) {
        if (wealth > (MineCost * count)) {
            MinesCount += count;
            wealth -= MineCost * count;
        }

    }
    /// <summary>
    /// Same rule, at 500 per workshop.
    /// </summary>
    public void ChangeWorkshopCount (int count) {
        if (wealth > (WorkshopCost * count)) {
            WorkshopsCount += count;
            wealth -= WorkshopCost * count;
        }

    }

    // COSTS
    public int getFarmCost () {
        return FarmCost;
    }
    public int getSawmillCost () {
        return SawmillCost;
    }
    public int getMineCost () {
        return MineCost;
    }
    public int getWorkshopCost () {
        return WorkshopCost;

    }
    // PRODUCE
    public int getFarmProduce () {
        return FarmProduce;
    }
    public int getSawmillProduce () {
        return SawmillProduce;
    }
    public int getMineProduce () {
        return MineProduce;
    }
    public int getWorkshopProduce () {
        return WorkshopProduce;
    }

    // CONSUME
    public int getSawmillConsumeGoods () {
        return SawmillConsumeGoods;
    }
    public int getMinesConsumeGoods () {
        return MinesConsumeGoods;
    }
    public int getWorkshopConsumeWood () {
        return WorkshopConsumeWood;
    }
    public int getWorkshopConsumeOre () {
        return WorkshopConsumeOre;
    }
}
