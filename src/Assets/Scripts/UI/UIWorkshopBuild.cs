/*
 * Fills the workshop card with the count, cost, wood and ore upkeep and produce figure from the
 * CountrySim on csGO. The texts are written once in Start, so the count keeps its starting value
 * when workshops are built later.
 */
using TMPro;
using UnityEngine;

public class UIWorkshopBuild : MonoBehaviour {
	public GameObject csGO;
	CountrySim cs;

	public TMP_Text WorkshopsCountText;
	public TMP_Text WorkshopsCostsText;
	public TMP_Text WorkshopsConsumeWoodText;
	public TMP_Text WorkshopsConsumeOreText;
	public TMP_Text WorkshopsProduceText;

	void Start () {
		cs = csGO.GetComponent<CountrySim> ();
		UpdateBuildings ();
	}

	private void UpdateBuildings () {
		WorkshopsCountText.text = cs.getWorkshopsCount ().ToString ();
		WorkshopsCostsText.text = cs.getWorkshopCost ().ToString ();
		WorkshopsConsumeWoodText.text = cs.getWorkshopConsumeWood ().ToString ();
		WorkshopsConsumeOreText.text = cs.getWorkshopConsumeOre ().ToString ();
		WorkshopsProduceText.text = cs.getWorkshopProduce ().ToString ();

	}
}
