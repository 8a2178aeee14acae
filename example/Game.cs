using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Registers the scenes by build index and loads one.</summary>
public static class Game
{
    public static void Register()
    {
        Engine.Scenes[0] = MenuScene.Build;
        Engine.Scenes[1] = BattleScene.Build;
    }

    /// <summary>Loads the scene and runs its first frame, so that its objects have started.</summary>
    public static void Load(int index)
    {
        SceneManager.LoadScene(index);
        Engine.Frame();
        Engine.Frame();
    }
}

/// <summary>What Unity's editor does when a scene is laid out: objects, texts, controls, clips.</summary>
static class Layout
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform);
        }
        gameObject.SetActive(active);
        return gameObject;
    }

    public static T Text<T>(string name, GameObject parent, string text, bool active = true) where T : TMP_Text, new()
    {
        T label = Obj(name, parent, active).AddComponent<T>();
        label.text = text;
        return label;
    }

    public static Button Button(string name, GameObject parent, bool active = true) => Obj(name, parent, active).AddComponent<Button>();

    public static Slider Slider(string name, GameObject parent, bool active = true)
    {
        Slider slider = Obj(name, parent, active).AddComponent<Slider>();
        slider.value = 1f;
        return slider;
    }

    /// <summary>A blank clip of that many seconds.</summary>
    public static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    /// <summary>The music: three clips of 5 seconds played in turn, at the volume its slider sets.</summary>
    public static VolumeManager Music(string title)
    {
        GameObject music = Obj("Music");
        music.AddComponent<AudioSource>();
        BattleMusicManager playlist = music.AddComponent<BattleMusicManager>();
        playlist.music = new[] { Clip(title + " 1", 5f), Clip(title + " 2", 5f), Clip(title + " 3", 5f) };
        playlist.size = playlist.music.Length;
        return music.AddComponent<VolumeManager>();
    }

    public static void Fade()
    {
        GameObject fade = Obj("Fade Panel");
        fade.AddComponent<Animator>();
        fade.AddComponent<FadeInOut>().forFadeIn = true;
    }
}
