/*
 * Economy panel that writes each resource's storage, last-tick gross output, needs and net into
 * sixteen text fields every frame, one decimal place each, from a CountrySim on csGO. The
 * simulation changes these values only when it ticks, so the text stays the same between ticks.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEconomy : MonoBehaviour {

    private const string FLOATFORMAT = "F1";
    // Storage resources
    public TMP_Text FoodStorageText;
    /// <summary>
    /// Each resource has four fields in the order storage, gross, needs and net, matching the four
    /// Update methods below.
    /// </summary>
    public TMP_Text FoodGrossText;
    public TMP_Text FoodNeedsText;
    public TMP_Text FoodNetText;
    public TMP_Text WoodStorageText;
    public TMP_Text WoodGrossText;
    public TMP_Text WoodNeedsText;
    public TMP_Text WoodNetText;
    public TMP_Text OreStorageText;
    public TMP_Text OreGrossText;
    public TMP_Text OreNeedsText;
    public TMP_Text OreNetText;
    public TMP_Text GoodsStorageText;
    public TMP_Text GoodsGrossText;
    public TMP_Text GoodsNeedsText;
    public TMP_Text GoodsNetText;

    public GameObject csGO;
    CountrySim cs;
    void Start () {
        // Cached once. Unity runs Start before this component's first Update, so the per-frame
        // methods can rely on cs being set.
        cs = csGO.GetComponent<CountrySim> ();
        UpdateBuildings ();
        UpdateStorage ();
    }

    void Update () {
        UpdateStorage ();
        UpdateGross ();
        UpdateNeeds ();
        UpdateNet ();

    }

    [ContextMenu ("UpdateBuildings")]
    private void UpdateBuildings () {
    }

    private void UpdateStorage () {
        FoodStorageText.text = cs.getFoodStorageCount ().ToString (FLOATFORMAT);
        WoodStorageText.text = cs.getWoodStorageCount ().ToString (FLOATFORMAT);
        OreStorageText.text = cs.getOreStorageCount ().ToString (FLOATFORMAT);
        GoodsStorageText.text = cs.getGoodsStorageCount ().ToString (FLOATFORMAT);
    }
    private void UpdateGross () {
        FoodGrossText.text = cs.getFoodGross ().ToString (FLOATFORMAT);
        WoodGrossText.text = cs.getWoodGross ().ToString (FLOATFORMAT);
        OreGrossText.text = cs.getOreGross ().ToString (FLOATFORMAT);
        GoodsGrossText.text = cs.getGoodsGross ().ToString (FLOATFORMAT);
    }

    private void UpdateNeeds () {
        FoodNeedsText.text = cs.getFoodNeeds ().ToString (FLOATFORMAT);
        WoodNeedsText.text = cs.getWoodNeeds ().ToString (FLOATFORMAT);
        OreNeedsText.text = cs.getOreNeeds ().ToString (FLOATFORMAT);
        GoodsNeedsText.text = cs.getGoodsNeeds ().ToString (FLOATFORMAT);
    }

    /// <summary>
    /// Needs can exceed gross output, so a net can be negative; wood with the debug state shows as
    /// "-4080.0".
    /// </summary>
    private void UpdateNet () {
        FoodNetText.text = cs.getFoodNet ().ToString (FLOATFORMAT);
        WoodNetText.text = cs.getWoodNet ().ToString (FLOATFORMAT);
        OreNetText.text = cs.getOreNet ().ToString (FLOATFORMAT);
        GoodsNetText.text = cs.getGoodsNet ().ToString (FLOATFORMAT);
    }

}
