/*
 * Confirms quitting: one handler exits the application, the other hides this panel and shows the
 * main menu again.
 */
using UnityEngine;
using UnityEngine.Localization;


public class QuitUI : MonoBehaviour
{

    public GameObject mainMenu;

    public void Quit()
    {
        Application.Quit();
    }

    public void MainMenu()
    {
        gameObject.SetActive(false);
        mainMenu.SetActive(true);
    }

    
}
