/*
 * Lays out the main menu: four sound-playing menu buttons on an animated panel, a hidden settings
 * panel with a music slider and a Back button, then music, a fade panel and a rotating logo.
 * MenuButton sets each button's onClick to the click sound, so the actions added after it use +=
 * and run after that sound.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>Build index 0: the main menu.</summary>
public static class MenuScene
{
    public static void Build()
    {
        AudioSource buttonAudio = Layout.Obj("Button Sound").AddComponent<AudioSource>();
        AudioClip hover = Layout.Clip("hover", 0.3f);
        AudioClip click = Layout.Clip("click", 0.3f);

        GameObject menuPanel = Layout.Obj("Menu Panel");
        // The panel's Animator must exist before MenuButton runs, since each button fetches it for
        // its hover animation.
        menuPanel.AddComponent<Animator>();
        GameObject settingsPanel = Layout.Obj("Settings Panel", active: false);

        Button play = MenuButton("Play", menuPanel, buttonAudio, hover, click);
        ToTheScren toBattle = play.gameObject.AddComponent<ToTheScren>();
        // The lambda keeps the click sound and then loads build index 1 through this button's
        // ToTheScren.
        play.onClick += () => toBattle.SceneLoad(1);

        Button multiplayer = MenuButton("Multiplayer", menuPanel, buttonAudio, hover, click);
        MultiplayerButton comingSoon = multiplayer.gameObject.AddComponent<MultiplayerButton>();
        // The notice starts hidden inside the menu panel.
        GameObject notice = Layout.Text<TMPro.TextMeshProUGUI>("Coming Soon", menuPanel, "Coming soon", active: false).gameObject;
        // The inspector sets this serialized private field.
        typeof(MultiplayerButton).GetField("ComingSoon", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(comingSoon, notice);
        multiplayer.onClick += comingSoon.ShowComingSoon;

        Button settings = MenuButton("Settings", menuPanel, buttonAudio, hover, click);
        SettingsButton showSettings = settings.gameObject.AddComponent<SettingsButton>();
        showSettings.menuPanel = menuPanel;
        showSettings.settingsPanel = settingsPanel;
        settings.onClick += showSettings.showSettings;

        Button quit = MenuButton("Quit", menuPanel, buttonAudio, hover, click);
        quit.onClick += quit.gameObject.AddComponent<ButtonQuit1>().QuitGame;

        VolumeManager volume = Layout.Music("Menu Theme");
        // The slider starts at 1 and sends each new value to the menu music's VolumeManager.
        Layout.Slider("Music Slider", settingsPanel).onValueChanged = volume.SetVolume;
        Button back = Layout.Button("Back", settingsPanel);
        BackButton backToMenu = back.gameObject.AddComponent<BackButton>();
        backToMenu.menuPanel = menuPanel;
        backToMenu.settingsPanel = settingsPanel;
        // Back is not a menu button, so plain assignment leaves it with no sounds or hover.
        back.onClick = backToMenu.backToMenu;

        Layout.Fade();
        Layout.Obj("Logo").AddComponent<rotate>();
    }

    /// <summary>A menu button that animates itself and the panel on hover, with hover and click sounds.</summary>
    static Button MenuButton(string name, GameObject panel, AudioSource source, AudioClip hover, AudioClip click)
    {
        // All buttons share one AudioSource; pointer entry runs HoverIn then HoverSound, and
        // pointer exit only HoverOut.
        Button button = Layout.Button(name, panel);
        HoverMenu hoverMenu = button.gameObject.AddComponent<HoverMenu>();
        hoverMenu.menuHover = button.gameObject.AddComponent<Animator>();
        hoverMenu.menuPanelHover = panel.GetComponent<Animator>();
        buttonSound sound = button.gameObject.AddComponent<buttonSound>();
        sound.mySource = source;
        sound.hover = hover;
        sound.click = click;
        EventTrigger trigger = button.gameObject.AddComponent<EventTrigger>();
        trigger.pointerEnter = hoverMenu.HoverIn;
        trigger.pointerEnter += sound.HoverSound;
        trigger.pointerExit = hoverMenu.HoverOut;
        button.onClick = sound.ClickSound;
        return button;
    }
}
