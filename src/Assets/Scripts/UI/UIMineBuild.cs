/*
 * Fills the mine card's count, cost, goods upkeep and produce texts from the CountrySim on csGO.
 * They are read once in Start, so a mine bought later leaves the shown count unchanged.
 */
using TMPro;
using UnityEngine;

public class UIMineBuild : MonoBehaviour {
    public GameObject csGO;
    CountrySim cs;

    public TMP_Text MinesCountText;
    public TMP_Text MinesCostsText;
    public TMP_Text MinesConsumeText;
    public TMP_Text MinesProduceText;

    void Start () {
        cs = csGO.GetComponent<CountrySim> ();
        UpdateBuildings ();
    }

    private void UpdateBuildings () {
        MinesCountText.text = cs.getMinesCount ().ToString ();
        MinesCostsText.text = cs.getMineCost ().ToString ();
        MinesConsumeText.text = cs.getMinesConsumeGoods ().ToString ();
        MinesProduceText.text = cs.getMineProduce ().ToString ();

    }
}
