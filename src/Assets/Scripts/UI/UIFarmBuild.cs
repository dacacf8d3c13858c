/*
 * Shows the farm count, cost and produce figure from the CountrySim on csGO. They are read once in
 * Start and not refreshed, so later purchases do not appear here.
 */
using TMPro;
using UnityEngine;

public class UIFarmBuild : MonoBehaviour {
    public GameObject csGO;
    CountrySim cs;

    public TMP_Text FarmsCountText;
    public TMP_Text FarmsCostsText;
    public TMP_Text FarmsProduceText;
    void Start () {
        cs = csGO.GetComponent<CountrySim> ();
        UpdateBuildings ();
    }

    private void UpdateBuildings () {
        FarmsCountText.text = cs.getFarmsCount ().ToString ();
        FarmsCostsText.text = cs.getFarmCost ().ToString ();
        FarmsProduceText.text = cs.getFarmProduce ().ToString ();

    }
}
