/*
 * Makes a map region react to the pointer. It swaps between the normal and hovered sprites on
 * enter and exit, and on press shows either the player panel or the country panel for this
 * region's type.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnMouseInput : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler {
    public Sprite normal;
    public Sprite hovered;
    private SpriteRenderer spriteRenderer;
    public GameObject CountryDetailsPanel;
    public GameObject PlayerDetailsPanel;
    public CountryType countryType;
    public bool IsPlayer = false;
    public bool IsSea = false;

    /// <summary>
    /// Needs a SpriteRenderer on the same object. Applying the normal sprite here makes the region
    /// start unhovered.
    /// </summary>
    public void Start () {
        spriteRenderer = GetComponent<SpriteRenderer> ();
        spriteRenderer.sprite = normal;
    }
    public void OnPointerEnter (PointerEventData eventData) {

        spriteRenderer.sprite = hovered;

    }
    public void OnPointerExit (PointerEventData eventData) {
        spriteRenderer.sprite = normal;
    }
    /// <summary>
    /// IsPlayer is checked first, so it wins if IsSea is also set. A sea region ignores presses and
    /// leaves both panels as they are.
    /// </summary>
    public void OnPointerDown (PointerEventData eventData) {
        if (IsPlayer) {
            CountryDetailsPanel.SetActive (false);
            PlayerDetailsPanel.SetActive (true);
        } else if (!IsSea) {
            CountryDetailsPanel.SetActive (true);
            CountryDetailsPanel.GetComponent<AIUIPanel> ().switchCountry (countryType);
            PlayerDetailsPanel.SetActive (false);
        }

    }
}
