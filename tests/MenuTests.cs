/*
 * Drives the main menu scene through a simulated host and checks what it draws, which sounds and
 * ad calls it logs, which links it opens and what it saves in PlayerPrefs. Each test starts from a
 * freshly reset host through the Menu helper, clicks button rectangles and sends Escape releases,
 * then inspects Host.Drawn, Host.Log and the scene objects. The ad tests read static flags and the
 * presence of the "Ads" object, and one test changes a static purchase flag that later tests also
 * see.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Resets the host and registers the scenes before loading the menu, so no state leaks between
    /// tests. The unlock count is written before the load so the menu can read it on its first
    /// frame; with the default 0 nothing is written.
    /// </summary>
    static main_menu Menu(int levelsUnlocked = 0)
    {
        Host.Reset();
        Scenes.Register();
        if (levelsUnlocked > 0)
            PlayerPrefs.SetInt("levels_unlocked", levelsUnlocked);
        Host.LoadScene("menu");
        Host.RunFrames(1);
        return Object.FindObjectOfType<main_menu>();
    }

    /// <summary>
    /// The key is released rather than pressed, and one frame runs so the menu handles it before
    /// the caller asserts.
    /// </summary>
    static void Escape()
    {
        Host.ReleaseKey(KeyCode.Escape);
        Host.RunFrames(1);
    }

    /// <summary>
    /// Background and title are what Host.Drawn holds while the main screen is showing.
    /// </summary>
    static string[] MainScreen => new[] { "bg", "title" };

    [Fact]
    public void PlayingAnUnlockedLevelGoesThroughTheStoreToTheLoadingSceneKeepingTheLevel()
    {
        var menu = Menu(20);
        Scenes.Click(menu.play_btnR);
        Scenes.Click(menu.mission_selection_btnR[1]);
        // Opening a mission's level list requests an ad before any level is picked.
        Assert.Contains("Ad: Display_Heyzap_Ads", Host.Log);
        Scenes.Click(menu.level_btnR[3]);
        Assert.Equal(new[] { "store_bg" }, Host.Drawn);

        Scenes.Click(Object.FindObjectOfType<store>().play_btnR);
        Assert.Contains("Loading...", Host.Drawn);
        Assert.Contains("Ad: ShowInterstitial", Host.Log);
        Assert.Contains("Ad: HideBanner", Host.Log);
        Assert.NotNull(Object.FindObjectOfType<LoadingBar1>());
        // Mission index 1 and level index 3, with 20 levels unlocked, leave 18 as the selected
        // level.
        Assert.Equal(18, Singleton<GameController>.Instance.SelectedLevel);
    }

    [Fact]
    public void LockedMissionsAndLevelsOnlyClick()
    {
        var menu = Menu();
        // With no unlock count stored, the menu saves 1 on start.
        Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));
        Scenes.Click(menu.play_btnR);
        Scenes.Click(menu.mission_selection_btnR[1]);
        // Mission 1 is locked, so the click leaves the mission selection screen in place.
        Assert.Contains("mission_selection_bg", Host.Drawn);
        Scenes.Click(menu.mission_selection_btnR[0]);
        Scenes.Click(menu.level_btnR[2]);
        // Only one level is unlocked, so level index 2 keeps the level list up and the store is
        // never selected.
        Assert.Contains("level_selection_bg", Host.Drawn);
        Assert.False(Object.FindObjectOfType<store>().is_store_selected);
        // Four clicks were made (play, both missions, one level), and each plays the click sound
        // even when locked.
        Assert.Equal(4, Host.Log.Count(l => l == "Main Camera plays click"));
    }

    [Fact]
    public void SettingsAreSavedObeyedAndRestoredAtTheNextStart()
    {
        var menu = Menu();
        var music = GameObject.Find("Music").GetComponent<AudioSource>();
        Scenes.Click(menu.settings_btnR);
        Scenes.Click(menu.soundR);
        Scenes.Click(menu.music_btnR);
        // One frame passes so the mute flags reach the Music source before the asserts.
        Host.RunFrames(1);
        Assert.Equal("yes", PlayerPrefs.GetString("Sound"));
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.True(GameManager1.isSoundMute && GameManager1.isMusicMute && music.mute);
        Assert.Equal(2, Host.Log.Count(l => l == "Main Camera plays click"));

        // The static flags are cleared before reloading, so muting after the reload can only come
        // from PlayerPrefs.
        GameManager1.isSoundMute = GameManager1.isMusicMute = false;
        Host.LoadScene("menu");
        Host.RunFrames(1);
        menu = Object.FindObjectOfType<main_menu>();
        Assert.True(GameManager1.isSoundMute && GameManager1.isMusicMute);
        // In the muted state each toggle's active style is the same instance as its normal style.
        Assert.Same(menu.sound_btn.active, menu.sound_btn.normal);
        Assert.Same(menu.music_btn.active, menu.music_btn.normal);

        Scenes.Click(menu.settings_btnR);
        Scenes.Click(menu.soundR);
        Scenes.Click(menu.music_btnR);
        Host.RunFrames(1);
        Assert.Equal("no", PlayerPrefs.GetString("Sound"));
        Assert.Equal("no", PlayerPrefs.GetString("Music"));
        Assert.False(GameManager1.isSoundMute || GameManager1.isMusicMute || GameObject.Find("Music").GetComponent<AudioSource>().mute);
        Assert.Same(menu.sound_btn.focused, menu.sound_btn.normal);
        Scenes.Click(menu.settings_backR);
        Assert.Equal(MainScreen, Host.Drawn);
    }

    [Fact]
    public void TheQuitDialogOpensByButtonOrEscapeClosesOnNoQuitsOnYesAndHasItsLinks()
    {
        var menu = Menu();
        Scenes.Click(menu.close_btnR);
        Assert.Equal(new[] { "quit_bg" }, Host.Drawn);
        Assert.Contains("Ad: ShowInterstitial", Host.Log);
        Scenes.Click(menu.quit_more_games_btnR);
        Scenes.Click(menu.quit_rate_us_btnR);
        menu.hot_games_btnR.ToList().ForEach(Scenes.Click);
        // Five store links in all come from more games, rate us and the hot games buttons.
        Assert.Equal(5, Host.Log.Count(l => l.StartsWith("OpenURL https://play.google.com/store/apps/")));
        Scenes.Click(menu.no_btnR);
        Assert.Equal(MainScreen, Host.Drawn);

        Escape();
        Assert.Equal(new[] { "quit_bg" }, Host.Drawn);
        Escape();
        Assert.Equal(MainScreen, Host.Drawn);
        // A third Escape reopens the dialog so its yes button can be clicked.
        Escape();
        Scenes.Click(menu.yes_btnR);
        Assert.Contains("Quit", Host.Log);
    }

    [Fact]
    public void EscapeBacksOutOfSettingsLevelsAndMissions()
    {
        var menu = Menu();
        Scenes.Click(menu.settings_btnR);
        Escape();
        Assert.Equal(MainScreen, Host.Drawn);
        Scenes.Click(menu.play_btnR);
        Scenes.Click(menu.mission_selection_btnR[0]);
        Escape();
        Assert.Equal(MainScreen, Host.Drawn);
        Scenes.Click(menu.play_btnR);
        Escape();
        Assert.Equal(MainScreen, Host.Drawn);
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheirLinks()
    {
        var menu = Menu();
        Scenes.Click(menu.rate_us_btnR);
        Scenes.Click(menu.more_games_btnR);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.gunners.battle.city", Host.Log);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Host.Log);
    }

    [Fact]
    public void TheStoreHidesTheMenuUntilBack()
    {
        var menu = Menu();
        Scenes.Click(menu.store_btnR);
        Assert.Equal(new[] { "store_bg" }, Host.Drawn);
        Scenes.Click(Object.FindObjectOfType<store>().back_btnR);
        Assert.Equal(MainScreen, Host.Drawn);
    }

    [Fact]
    public void TheBannerShowsAfterThreeSecondsAndNoAdIsAskedForWithoutTheAdObject()
    {
        Menu();
        // 2.9 and then 0.2 seconds bracket the three second banner delay.
        Host.RunSeconds(2.9f);
        Assert.DoesNotContain("Ad: ShowBanner", Host.Log);
        Host.RunSeconds(0.2f);
        Assert.Contains("Ad: ShowBanner", Host.Log);

        Host.Reset();
        Scenes.Register();
        Host.LoadScene("menu");
        // The ad object is deactivated before the first frame, so the menu cannot find it and logs
        // "NOT FOUND" in place of any ad call.
        GameObject.Find("Ads").SetActive(false);
        Host.RunFrames(1);
        var menu = Object.FindObjectOfType<main_menu>();
        Host.RunSeconds(3.1f);
        Scenes.Click(menu.play_btnR);
        Scenes.Click(menu.mission_selection_btnR[0]);
        Scenes.Click(menu.level_btnR[1]);
        Scenes.Click(Object.FindObjectOfType<store>().play_btnR);
        Assert.DoesNotContain(Host.Log, l => l.StartsWith("Ad: "));
        Assert.Contains("NOT FOUND", Host.Log);
        Assert.NotNull(Object.FindObjectOfType<LoadingBar1>());
    }

    [Fact]
    public void WithoutAdsTheButtonsMoveDown()
    {
        // The flag is static, so the finally block restores it for the other tests.
        purchase_succeeded.should_show_ads = false;
        try
        {
            var menu = Menu();
            Assert.Equal(700, menu.play_btnR.y);
            Assert.Equal(700, menu.more_games_btnR.y);
        }
        finally
        {
            purchase_succeeded.should_show_ads = true;
        }
    }
}
