/*
 * Moves between the main menu and its sub-panels by hiding itself and showing the chosen one, and
 * can reload the BasicGrid scene directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuUI : MonoBehaviour
{
    public GameObject btnBootVTT;
    public GameObject btnRebootVTT;
    public GameObject bootVTT;
    public GameObject library;
    public GameObject options;
    public GameObject quit;
    public GameObject loadScreen;

    public Player player;

    // Start is called before the first frame update
    public void Start()
    {
        // An empty stored grid path means there is nothing to reboot, so that button is hidden and
        // the boot button's top-right anchor moves to (0.7, 0.7).
        if (player.playerPreferences.grid == "")
        {
            btnRebootVTT.SetActive(false);
            btnBootVTT.GetComponent<RectTransform>().anchorMax = new Vector2(0.7f, 0.7f);
        }
    }

    public void BootVTT()
    {
        gameObject.SetActive(false);
        bootVTT.SetActive(true);
    }

    public void Library()
    {
        gameObject.SetActive(false);
        library.SetActive(true);
    }

    public void Options()
    {
        gameObject.SetActive(false);
        options.SetActive(true);
    }

    public void Quit()
    {
        gameObject.SetActive(false);
        quit.SetActive(true);
    }
        
    public void RebootVTT()
    {
        SceneManager.LoadSceneAsync("BasicGrid");
        gameObject.SetActive(false);
        loadScreen.SetActive(true);
    }
}
