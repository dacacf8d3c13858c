/*
 * Shows the country's wealth and population in the top bar, read from the CountrySim on csGO.
 */
using TMPro;
using UnityEngine;

public class UITopPanel : MonoBehaviour {
    public GameObject csGO;
    CountrySim cs;

    public TMP_Text Wealth;
    public TMP_Text Population;

    void Start () {
        cs = csGO.GetComponent<CountrySim> ();
        Wealth.text = FormatBigNumber (cs.getWealth ());
        Population.text = FormatBigNumber (cs.getPopulation ());

    }
    /// <summary>
    /// Each frame, wealth is shown in full with digit grouping (2123300 as "2,123,300" under an
    /// English culture), while population stays shortened, for example "8.17M".
    /// </summary>
    void Update () {
        FormatBigNumber (cs.getWealth ());
        Wealth.text = cs.getWealth ().ToString ("N0");
        Population.text = FormatBigNumber (cs.getPopulation ());

    }

    /// <summary>
    /// Uses the same suffix scheme as UIBuildingsPanel.FormatBigNumber.
    /// </summary>
    public static string FormatBigNumber (double value) {
        string[] suffixes = { "", "K", "M", "B", "T", "qa", "Qi", "sx", "Sp" };
        if (value < 1000)
            return value.ToString ("F0");

        int suffixIndex = (int) (System.Math.Log10 (value) / 3);
        double shortValue = value / System.Math.Pow (1000, suffixIndex);
        return string.Format ("{0:F2}{1}", shortValue, suffixes[suffixIndex]);
    }

}
