/*
 * Switches the menu into its inline settings view by hiding the settings and main-menu buttons and
 * showing the music label, slider and back button; BackToMenu2.backToMenu reverses it.
 */
using UnityEngine.UI;
using UnityEngine;

using TMPro;
using UnityEngine.SceneManagement;

public class SettingsButton2 : MonoBehaviour
{
    public GameObject settingsButton;
    public GameObject mainMenuButton;


    public GameObject MusicText;
    public GameObject Slider;
    public GameObject backButton;

    public void showSettings()
    {
        settingsButton.SetActive(false);
        mainMenuButton.SetActive(false);


        MusicText.SetActive(true);
        Slider.SetActive(true);
        backButton.SetActive(true);
    }
}
