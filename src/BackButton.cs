/*
 * Switches from the settings panel back to the menu panel by showing the menu and hiding the
 * settings.
 */
using UnityEngine.UI;
using UnityEngine;

using TMPro;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour
{
    public GameObject menuPanel;
    public GameObject settingsPanel;

    public void backToMenu()
    {
        menuPanel.SetActive(true);
        settingsPanel.SetActive(false);
    }
}
