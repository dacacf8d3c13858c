/*
 * Building panel that shows counts, costs, upkeep and output for each building type from a
 * CountrySim on csGO; its button handlers buy one building at a time. Counts are redrawn every
 * frame so a purchase appears at once. Details are drawn once, because CountrySim never changes
 * them. FormatBigNumber shortens large values with a suffix for each power of 1000.
 */
using TMPro;
using UnityEngine;

public class UIBuildingsPanel : MonoBehaviour {
    private const string FLOATFORMAT = "F1";
    public GameObject csGO;
    CountrySim cs;

    public TMP_Text FarmsCountText;
    public TMP_Text SawmillsCountText;
    public TMP_Text MinesCountText;
    public TMP_Text WorkshopsCountText;

    public TMP_Text FarmsCostsText;
    public TMP_Text SawmillsCostsText;
    public TMP_Text MinesCostsText;
    public TMP_Text WorkshopsCostsText;

    public TMP_Text SawmillsConsumeText;
    public TMP_Text MinesConsumeText;
    public TMP_Text WorkshopsConsumeWoodText;
    public TMP_Text WorkshopsConsumeOreText;

    public TMP_Text FarmsProduceText;
    public TMP_Text SawmillsProduceText;
    public TMP_Text MinesProduceText;
    public TMP_Text WorkshopsProduceText;

    void Start () {
        // csGO must carry a CountrySim, because every method below dereferences cs.
        cs = csGO.GetComponent<CountrySim> ();
        UpdateBuildings ();
        UpdateBuildingDetails ();
    }

    void Update () {
        UpdateBuildings ();
    }

    private void UpdateBuildings () {
        FarmsCountText.text = cs.getFarmsCount ().ToString ();
        SawmillsCountText.text = cs.getSawmillsCount ().ToString ();
        MinesCountText.text = cs.getMinesCount ().ToString ();
        WorkshopsCountText.text = cs.getWorkshopsCount ().ToString ();

    }
    /// <summary>
    /// Costs and the produce and consume figures are fixed fields in CountrySim, so one pass at
    /// Start is enough.
    /// </summary>
    private void UpdateBuildingDetails () {
        FarmsCostsText.text = cs.getFarmCost ().ToString ();
        FarmsProduceText.text = cs.getFarmProduce ().ToString ();

        SawmillsCostsText.text = cs.getSawmillCost ().ToString ();
        SawmillsConsumeText.text = cs.getSawmillConsumeGoods ().ToString ();
        SawmillsProduceText.text = cs.getSawmillProduce ().ToString ();

        MinesCostsText.text = cs.getMineCost ().ToString ();
        MinesConsumeText.text = cs.getMinesConsumeGoods ().ToString ();
        MinesProduceText.text = cs.getMineProduce ().ToString ();

        WorkshopsCostsText.text = cs.getWorkshopCost ().ToString ();
        WorkshopsConsumeWoodText.text = cs.getWorkshopConsumeWood ().ToString ();
        WorkshopsConsumeOreText.text = cs.getWorkshopConsumeOre ().ToString ();
        WorkshopsProduceText.text = cs.getWorkshopProduce ().ToString ();

    }

    /// <summary>
    /// Picks the power of 1000 from the base-10 logarithm. For 8165453, log10 ≈ 6.91, and dividing
    /// by 3 gives index 2, so the result is "8.17M"; 1000 gives index 1 and "1.00K". Values below
    /// 1000, including negatives, get no suffix and are rounded to whole numbers.
    /// </summary>
    public static string FormatBigNumber (double value) {
        string[] suffixes = { "", "K", "M", "B", "T", "qa", "Qi", "sx", "Sp" };
        if (value < 1000)
            return value.ToString ("F0");

        int suffixIndex = (int) (System.Math.Log10 (value) / 3);
        double shortValue = value / System.Math.Pow (1000, suffixIndex);
        return string.Format ("{0:F2}{1}", shortValue, suffixes[suffixIndex]);
    }
    /// <summary>
    /// Each handler asks for one building. CountrySim refuses without notice when wealth does not
    /// exceed the cost, and the count text picks up any change on the next frame.
    /// </summary>
    public void OnFarmBuild () {
        cs.ChangeFarmCount (1);
    }
    public void OnMineBuild () {
        cs.ChangeMineCount (1);
    }
    public void OnSawmillBuild () {
        cs.ChangeSawmillCount (1);
    }
    public void OnWorkshopBuild () {
        cs.ChangeWorkshopCount (1);
    }
}
