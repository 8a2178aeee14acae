/*
 * Drives the menu scene, scene 0, through the Play helpers with clicks, hovers, a key press,
 * slider moves and waits, and checks the panels, texts, sounds, music and animations that follow.
 * Several tests time their checks with waits that straddle a deadline, such as the three seconds
 * of the Coming soon text or the fade panel's removal between 1.4 and 1.6 seconds. The logo test
 * reloads with Load and changes Time.timeScale directly to check the same turn at half speed.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    public MenuTests() : base(0)
    {
    }

    [Fact]
    public void SettingsOpenInPlaceOfTheMenuAndClose()
    {
        // Settings replaces the menu panel with the settings panel, and Back swaps them again.
        Run("click Settings");
        Assert.NotNull(At("Settings Panel/Music Slider"));
        Assert.Null(At("Menu Panel"));

        Run("click Back");
        Assert.NotNull(At("Menu Panel/Play"));
        Assert.Null(At("Settings Panel"));
    }

    [Fact]
    public void MultiplayerShowsComingSoonForThreeSeconds()
    {
        // The Coming soon text lasts three seconds: still present at 2.9, gone by 3.0.
        Run("click Multiplayer");
        Assert.Equal("Coming soon", Text("Coming Soon"));

        Run("wait 2.9");
        Assert.NotNull(At("Coming Soon"));
        Run("wait 0.1");
        Assert.Null(At("Coming Soon"));
    }

    [Fact]
    public void QuitEndsThePlayer()
    {
        Run("click Quit");

        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void PlayLoadsTheBattleAndItsMainMenuButtonTheMenu()
    {
        // Play loads the battle's faction chooser, and the battle's Main Menu button loads the
        // menu scene again.
        Run("click Play");
        Assert.Null(At("Menu Panel"));
        Assert.NotNull(At("Faction Chooser/Alliance"));

        Run("click Alliance", "click Main Menu");
        Assert.Null(At("Board"));
        Assert.NotNull(At("Menu Panel/Play"));
    }

    [Fact]
    public void HoverAnimatesAndSoundsAndClickSounds()
    {
        AudioSource sound = At("Button Sound").GetComponent<AudioSource>();

        // Hovering sets the animators of both the button and the menu panel and plays the hover
        // clip as a one-shot; leaving sets both to their hover-out states.
        Run("hover Multiplayer");
        Assert.Equal("HoverInMenu", State("Multiplayer"));
        Assert.Equal("HoverInMouseMenuPanel", State("Menu Panel"));
        Assert.Equal("hover", sound.lastOneShot.name);
        Assert.True(sound.isPlaying);

        Run("leave Multiplayer");
        Assert.Equal("HoverOutMenu", State("Multiplayer"));
        Assert.Equal("HoverOutMouseMenuPanel", State("Menu Panel"));

        Run("click Multiplayer");
        Assert.Equal("click", sound.lastOneShot.name);
    }

    [Fact]
    public void MusicPlaysItsClipsInTurnAtTheSliderVolume()
    {
        // The first clip plays at once, the second by 5.1 seconds and the first again by 15.1.
        AudioSource music = At("Music").GetComponent<AudioSource>();
        Assert.Equal("Menu Theme 1", music.clip.name);
        Assert.True(music.isPlaying);

        Run("wait 5.1");
        Assert.Equal("Menu Theme 2", music.clip.name);
        Run("wait 10");
        Assert.Equal("Menu Theme 1", music.clip.name);

        // The volume follows the slider clamped to 0..1: 0.4 stays 0.4, 3 gives 1 and -1 gives 0.
        Run("click Settings", "slide Music Slider 0.4");
        Assert.Equal(0.4f, music.volume);
        Run("slide Music Slider 3");
        Assert.Equal(1f, music.volume);
        Run("slide Music Slider -1");
        Assert.Equal(0f, music.volume);
    }

    [Fact]
    public void FadePanelFadesInAndHidesItself()
    {
        // The fade panel plays its fade-in from the start and is still present at 1.4 seconds but
        // gone by 1.6.
        Assert.Equal("FadeInAnim", State("Fade Panel"));

        Run("wait 1.4");
        Assert.NotNull(At("Fade Panel"));
        Run("wait 0.2");
        Assert.Null(At("Fade Panel"));
    }

    [Fact]
    public void SpaceTurnsTheLogoTowards180DegreesAboutY()
    {
        // Without a press the logo keeps the identity rotation, so w is 1.
        Run("wait 1");
        Assert.Equal(1f, At("Logo").transform.rotation.w);

        // A 180 degree turn about y is the quaternion (0, ±1, 0, 0), so y is close to 1 in size
        // and x and z stay exactly 0.
        Run("key space", "wait 2");
        Quaternion rotation = At("Logo").transform.rotation;
        Assert.True(System.Math.Abs(rotation.y) > 0.999f);
        Assert.Equal(0f, rotation.x);
        Assert.Equal(0f, rotation.z);

        // At time scale 0.5 a fixed step runs every other frame; a press between them still counts.
        Load(0, 1);
        Run("wait 1");
        Time.timeScale = 0.5f;
        Run("key space", "wait 4");
        // Four seconds at half scale give the same two seconds of game time as the first check.
        Assert.True(System.Math.Abs(At("Logo").transform.rotation.y) > 0.999f);
    }

    [Fact]
    public void PlaylistWrapsAtItsSize()
    {
        // With the playlist size cut to 2, the first clip is playing again by 10.1 seconds.
        At("Music").GetComponent<BattleMusicManager>().size = 2;

        Run("wait 10.1");

        Assert.Equal("Menu Theme 1", At("Music").GetComponent<AudioSource>().clip.name);
    }
}
