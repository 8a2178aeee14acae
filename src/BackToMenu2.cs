/*
 * Restores the main menu from the inline settings view by showing the settings and main-menu
 * buttons and hiding the music label, slider and back button, which reverses
 * SettingsButton2.showSettings.
 */
using UnityEngine.UI;
using UnityEngine;

using TMPro;
using UnityEngine.SceneManagement;

public class BackToMenu2 : MonoBehaviour
{
    public GameObject settingsButton;
    public GameObject mainMenuButton;


    public GameObject MusicText;
    public GameObject Slider;
    public GameObject backButton;

    public void backToMenu()
    {
        settingsButton.SetActive(true);
        mainMenuButton.SetActive(true);


        MusicText.SetActive(false);
        Slider.SetActive(false);
        backButton.SetActive(false);
    }
}
