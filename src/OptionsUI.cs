/*
 * Options hub: each handler hides this panel and shows one target, which is the audio, visual,
 * controls or preferences page, or the main menu.
 */
using UnityEngine;
using UnityEngine.Localization;


public class OptionsUI : MonoBehaviour
{

    public GameObject mainMenu;
    public GameObject audios;
    public GameObject visual;
    public GameObject controls;
    public GameObject preferences;

    public void Audio()
    {
        gameObject.SetActive(false);
        audios.SetActive(true);
    }

    public void Visual()
    {
        gameObject.SetActive(false);
        visual.SetActive(true);
    }

    public void Controls()
    {
        gameObject.SetActive(false);
        controls.SetActive(true);
    }

    public void Preferences()
    {
        gameObject.SetActive(false);
        preferences.SetActive(true);
    }
    public void MainMenu()
    {
        gameObject.SetActive(false);
        mainMenu.SetActive(true);
    }
}
