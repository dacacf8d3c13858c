/*
 * Activates the player-country object on request; nothing here hides it again.
 */
using UnityEngine;

public class PlayerInputController : MonoBehaviour {
    public GameObject playerCountry;

    public void ShowPlayerCountry () {
        playerCountry.SetActive (true);
    }
}
