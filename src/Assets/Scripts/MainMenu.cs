/*
 * Drives the main menu buttons. StartGame plays the StartGame animation state on this object and
 * four panels, then stops the main menu canvas from taking clicks. Settings toggles a panel, and
 * Quit exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

    public GameObject mainMenu;
    public GameObject mmMenu;
    public GameObject mapMenu;
    public GameObject logoMenu;
    public GameObject gameMenu;
    Animator mainAnim, mmAnim, mapAnim, logoAnim, gameAnim;
    public GameObject settingsPanel;

    /// <summary>
    /// Animators are cached only here, so StartGame cannot work before Start has run. The first
    /// Animator comes from this object, not from mainMenu.
    /// </summary>
    public void Start () {
        mainAnim = GetComponent<Animator> ();
        mmAnim = mmMenu.GetComponent<Animator> ();
        mapAnim = mapMenu.GetComponent<Animator> ();
        logoAnim = logoMenu.GetComponent<Animator> ();
        gameAnim = gameMenu.GetComponent<Animator> ();
    }

    public void Settings () {
        settingsPanel.SetActive (!settingsPanel.activeSelf);
    }
    public void StartGame () {
        mainAnim.Play ("StartGame");
        mmAnim.Play ("StartGame");
        mapAnim.Play ("StartGame");
        logoAnim.Play ("StartGame");
        gameAnim.Play ("StartGame");

        CanvasGroup mainCanvasGroup = mainMenu.GetComponent<CanvasGroup> ();
        mainCanvasGroup.blocksRaycasts = false;
        mainCanvasGroup.interactable = false;
    }

    public void Quit () {
        Application.Quit ();
    }
}
