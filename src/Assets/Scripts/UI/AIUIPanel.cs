/*
 * Shows a non-player country's name and map mask on a detail panel, choosing the CountryConfig
 * asset that matches the given CountryType.
 */
using UnityEngine;
using UnityEngine.UI;

public class AIUIPanel : MonoBehaviour {
    public Image countryName;
    public Image countryMask;
    public void OnEnable () {
    }

    public CountryConfig Arbor;
    public CountryConfig Ignus;
    public CountryConfig Hiems;
    public CountryConfig Haranae;
    public CountryConfig Venditor;

    /// <summary>
    /// Avis and any unlisted value leave both images unchanged, so the panel keeps showing the
    /// previously selected country.
    /// </summary>
    public void switchCountry (CountryType type) {

        switch (type) {
            case CountryType.Arbor:
                showCountry (Arbor);
                break;
            case CountryType.Ignus:
                showCountry (Ignus);
                break;
            case CountryType.Hiems:
                showCountry (Hiems);
                break;
            case CountryType.Haranae:
                showCountry (Haranae);
                break;
            case CountryType.Avis:
                break;
            case CountryType.Venditor:
                showCountry (Venditor);
                break;

            default:
                break;
        }
    }

    public void showCountry (CountryConfig c) {
        countryName.sprite = c.countryNameSprite;
        countryMask.sprite = c.countryMask;
    }

    /// <summary>
    /// Updates only the name sprite; the mask keeps whatever was last set.
    /// </summary>
    public void SetData (CountryConfig c) {
        countryName.sprite = c.countryNameSprite;
    }

}
