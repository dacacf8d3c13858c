/*
 * Fills the sawmill card's count, cost, goods upkeep and produce texts from the CountrySim on
 * csGO. They are read once in Start, so sawmills built later leave the shown count unchanged.
 */
using TMPro;
using UnityEngine;

public class UISawmillBuild : MonoBehaviour {
	public GameObject csGO;
	CountrySim cs;

	public TMP_Text SawmillsCountText;
	public TMP_Text SawmillsCostsText;
	public TMP_Text SawmillsConsumeText;
	public TMP_Text SawmillsProduceText;

	void Start () {
		cs = csGO.GetComponent<CountrySim> ();
		UpdateBuildings ();
	}

	private void UpdateBuildings () {
		SawmillsCountText.text = cs.getSawmillsCount ().ToString ();
		SawmillsCostsText.text = cs.getSawmillCost ().ToString ();
		SawmillsConsumeText.text = cs.getSawmillConsumeGoods ().ToString ();
		SawmillsProduceText.text = cs.getSawmillProduce ().ToString ();

	}
}
