/*
 * Loads the menu scene (scene 1) and checks the start-up sequence, stored settings, buttons, ads,
 * store links, sharing and level selection. Ads, URLs and Android calls are observed through the
 * lines they print to the captured console, and counting those lines catches repeats. Flags on
 * mainUI and PlayerPrefs set before start choose which start-up path runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menu_tests : play
{
    /// <summary>
    /// Volume of the background music: 1 when sound is on, 0 when muted in these tests.
    /// </summary>
    static float music => find("bg_music").GetComponent<AudioSource>().volume;

    [Fact]
    public void main_menu_opens_after_the_loading_screen_and_the_ads()
    {
        start(1);
        run("wait 0.02");
        // A first start marks StartCoin as 1 and begins with 0 coins.
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("StartCoin"), PlayerPrefs.GetInt("TotalCoins")));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Contains("admob: banner defaultBanner 320x50 shown at top center", output);
        Assert.True(admob.Admob.Instance().isInterstitialReady());
        // At 0.02 s the loading screen shows and the menu doesn't; the interstitial comes after 1
        // s, and by 6 s the menu replaces the loading screen.
        Assert.True(active("loading", "soundOn"));
        Assert.False(active("mainMenu"));
        run("wait 1");
        Assert.Contains("admob: interstitial shown", output);
        run("wait 5");
        Assert.True(active("mainMenu"));
        Assert.False(active("loading"));
        Assert.Equal((1, 1), (music, PlayerPrefs.GetInt("Sound")));
    }

    [Fact]
    public void a_later_start_keeps_the_coins_and_the_sound_turned_off()
    {
        PlayerPrefs.SetInt("StartCoin", 1);
        PlayerPrefs.SetInt("TotalCoins", 250);
        mainUI.is_music = true;
        start(1);
        run("wait 0.02");
        // With StartCoin already 1 the 250 coins aren't reset, and is_music set before start comes
        // up as muted music with the soundOff button.
        Assert.Equal(250, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(0, music);
        Assert.True(active("soundOff"));
        Assert.False(active("soundOn"));
    }

    [Fact]
    public void coming_back_from_a_level_opens_level_selection_with_no_loading_screen()
    {
        mainUI.isNotShowAdd = true;
        start(1);
        run("wait 7");
        Assert.True(active("levelSelection"));
        Assert.False(active("loading") || active("mainMenu"));
        Assert.DoesNotContain("interstitial shown", output);
        // The start-up clears the flag after skipping the loading screen and the ad, so it works
        // once.
        Assert.False(mainUI.isNotShowAdd);
    }

    [Fact]
    public void menu_buttons_show_and_hide_their_panels_and_yes_quits()
    {
        start(1);
        run("wait 6", "click mainUI Play");
        Assert.True(active("levelSelection"));
        Assert.False(active("mainMenu"));
        run("click mainUI backFromLevlSel");
        Assert.True(active("mainMenu"));
        Assert.False(active("levelSelection") || active("loading"));
        run("click mainUI select_animal 3");
        Assert.Equal(3, PlayerPrefs.GetInt("SelectAnimal"));
        Assert.True(active("levelSelection"));
        run("click GameObject level1", "click mainUI backFromVehicleSel");
        Assert.True(active("levelSelection"));
        // VehicleSelection is hidden by disabling its Canvas, not by deactivating the object.
        Assert.False(find("VehicleSelection").GetComponent<Canvas>().enabled);
        run("click mainUI backFromAnimalSel", "click mainUI quit");
        Assert.True(active("mainMenu", "quitPannel"));
        run("click mainUI no");
        Assert.False(active("quitPannel"));
        run("click mainUI yes");
        // yes asks the engine to quit, which Engine.quit_asked records.
        Assert.True(Engine.quit_asked);
    }

    [Fact]
    public void sound_button_mutes_the_music_and_the_clicks_then_brings_them_back()
    {
        start(1);
        run("wait 6", "click mainUI sound_on");
        Assert.Equal((0, 0), (music, PlayerPrefs.GetInt("Sound")));
        Assert.True(active("soundOff"));
        Assert.False(active("soundOn"));
        run("click mainUI Play", "click mainUI sound_on");
        Assert.Equal((1, 1), (music, PlayerPrefs.GetInt("Sound")));
        Assert.True(active("soundOn"));
        Assert.False(active("soundOff"));
        run("click mainUI backFromLevlSel");
        Assert.Equal(2, count("click plays"));
    }

    [Fact]
    public void store_buttons_open_the_store_pages()
    {
        start(1);
        run("click mainUI rate_us", "click mainUI more_games");
        start(2);
        run("click playUI rateUs", "click playUI moreGames", "click playUI tuk_tuk_Add");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.busgame", output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.rickshawgame", output);
        // Two links from the menu and three from the play scene make five store URLs.
        Assert.Equal(5, count("OpenURL https://play.google.com/store/"));
    }

    [Fact]
    public void share_hands_androids_chooser_the_games_text()
    {
        start(1);
        run("click mainUI share");
        Assert.Contains("startActivity(android.content.Intent { action: android.intent.action.CHOOSER, android.intent.extra.INTENT: "
            + "android.content.Intent { action: android.intent.action.SEND, type: text/plain, android.intent.extra.TEXT: Download and The most thrilling", output);
        Assert.Contains("android.intent.extra.TITLE: Share Via })", output);
    }

    [Fact]
    public void an_open_level_is_stored_and_shows_the_vehicles_and_an_ad()
    {
        PlayerPrefs.SetInt("HighestLevel", 3);
        mainUI.isNotShowAdd = true;
        start(1);
        run("wait 0.02", "click GameObject level4");
        // level4 is one past HighestLevel 3, so it's open; clicking it stores the level and shows
        // the vehicles with a video ad.
        Assert.Equal(4, PlayerPrefs.GetInt("SelectLevel"));
        Assert.False(active("levelSelection"));
        Assert.True(find("VehicleSelection").GetComponent<Canvas>().enabled);
        Assert.Contains("Unity Ads: video shown", output);
        run("click mainUI backFromVehicleSel", "click GameObject level3");
        // isNotShowAdd skips the start-up interstitial, so the single one counted comes after the
        // level clicks.
        Assert.Equal(1, count("admob: interstitial shown"));
    }

    [Fact]
    public void a_picked_vehicle_shows_the_loading_screen_then_starts_the_level()
    {
        PlayerPrefs.SetInt("HighestLevel", 1);
        start(1);
        run("wait 6", "click mainUI Play", "wait 0.02", "click GameObject level2", "click GameObject select_vehicle");
        Assert.True(active("loading", "GameObject"));
        Assert.False(active("levelSelection"));
        // At 3.9 s the menu is still there; by 4.0 s the level has loaded and the bus carries the
        // level 2 script.
        run("wait 3.9");
        Assert.NotNull(find("mainUI"));
        run("wait 0.1");
        Assert.IsType<animation_pick_drop_lvl2>(find("bus").components.Last());
        Assert.DoesNotContain("Coroutine couldn't be started", output);
    }

    [Fact]
    public void levels_past_the_highest_are_locked_and_leave_the_screen_as_it_was()
    {
        PlayerPrefs.SetInt("HighestLevel", 3);
        start(1);
        run("wait 6", "click mainUI Play", "wait 0.02", "click GameObject level5");
        // Range(2, 9) yields levels 2 to 10; with HighestLevel 3, levels 2 to 4 are open and 5 to
        // 10 locked.
        var open = Enumerable.Range(2, 9).Select(n => find("level" + n + "_button").GetComponent<Button>().interactable);
        Assert.Equal(new[] { true, true, true, false, false, false, false, false, false }, open);
        Assert.True(active("levelSelection"));
        Assert.False(find("VehicleSelection").GetComponent<Canvas>().enabled);
        Assert.DoesNotContain("video shown", output);
    }
}
