/*
 * Switches the player's country view between three tabs. Each Show method activates one panel and
 * deactivates the other two, so exactly one is visible after any call.
 */
using UnityEngine;

public class PlayerCountryController : MonoBehaviour {
	public GameObject BuildingPanel;
	public GameObject EconomyPanel;
	public GameObject EventPanel;

    public void ShowBuilding() {
        BuildingPanel.SetActive(true);
        EconomyPanel.SetActive(false);
        EventPanel.SetActive(false);
    }

    public void ShowEconomy() {
        BuildingPanel.SetActive(false);
        EconomyPanel.SetActive(true);
        EventPanel.SetActive(false);
    }

    public void ShowEvent() {
        BuildingPanel.SetActive(false);
        EconomyPanel.SetActive(false);
        EventPanel.SetActive(true);
    }
}
