/*
 * Opens the settings panel by showing it and hiding the menu panel, the reverse of
 * BackButton.backToMenu.
 */
using UnityEngine.UI;
using UnityEngine;

using TMPro;
using UnityEngine.SceneManagement;


public class SettingsButton : MonoBehaviour
{
    public GameObject menuPanel;
    public GameObject settingsPanel;

    public void showSettings()
    {
        settingsPanel.SetActive(true);
        menuPanel.SetActive(false);
    }
    
}
