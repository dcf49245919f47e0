/*
 * Checks the menu: the loading screen, the first-start save, panels, the market, the online bonus,
 * the tutorial, sound, sharing and branding. Each test starts the game through `Game`, presses
 * buttons with `Game.run`, and asserts on `PlayerPrefs`, the active objects and the helper's log.
 * Passing `fresh_save: false` to `Game.start` keeps the previous save, so the tests can tell
 * seeding apart from loading.
 */
using System;
using System.IO;
using com.soltaren.spaceships;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Loading_bar_runs_three_seconds_then_opens_menu()
    {
        Game.start(to_menu: false);
        Game.run("wait 1");
        // One second into the three-second loading bar it sits at x = -300.
        Assert.Equal(-300, GameObject.Find("Loading_bar").transform.localPosition.x, 1);
        Game.run("wait 1.9");
        // The lobby is still absent at 2.9 s and present by 3.1 s.
        Assert.Null(GameObject.Find("Lobby"));
        Game.run("wait 0.2");
        Assert.NotNull(GameObject.Find("Lobby"));
        Assert.Contains("Interstitial interstitial-unit-id: shown", Game.log.ToString());
    }

    [Fact]
    public void First_menu_start_seeds_the_save()
    {
        Game.start();
        // A fresh save starts with 100 coins, 5 mines, 5 homing missiles, level 1 and a guest
        // name.
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
        Assert.Equal(5, PlayerPrefs.GetInt("mines_n"));
        Assert.Equal(5, PlayerPrefs.GetInt("hmissiles_n"));
        Assert.Equal(1, PlayerPrefs.GetInt("LVL"));
        Assert.Equal("guest_ship.IO", PlayerPrefs.GetString("PN"));
        Assert.Contains("Banner banner-unit-id: shown", Game.log.ToString());
        Assert.Contains("Music: menu_music", Game.log.ToString());
    }

    [Fact]
    public void Save_is_loaded_on_later_starts_and_reset_when_testing()
    {
        Game.start();
        PlayerPrefs.SetInt("money", 777);
        Game.start(fresh_save: false);
        // The 777 written before restarting is loaded.
        Assert.Equal(777, Game.script<player_data>().money);
        Game.start(fresh_save: false, to_menu: false);
        Game.until_menu();
        // With `testing` set after the menu opens, the save is reset within 0.1 s: 100 coins and
        // no mines.
        Game.script<lobby_script>().testing = true;
        Game.run("wait 0.1");
        Assert.Equal(100, Game.script<player_data>().money);
        Assert.Equal(0, PlayerPrefs.GetInt("mines_n"));
    }

    [Fact]
    public void Each_menu_button_shows_only_its_panel()
    {
        Game.start();
        lobby_script lobby = Game.script<lobby_script>();
        GameObject[] panels = { lobby.menu_ob, lobby.add_money_ob, lobby.market_place_ob, lobby.help_page, lobby.credits_menu, lobby.pregame_screen };
        var buttons = new (string method, GameObject panel, string sound)[] {
            ("market_btn", lobby.market_place_ob, "btn"), ("help_btn", lobby.help_page, "btn"), ("credits_btn", lobby.credits_menu, "btn"),
            ("pre_game_byn", lobby.pregame_screen, "btn"), ("back_btn", lobby.menu_ob, "loading"), ("free_coins", lobby.market_place_ob, null) };
        foreach (var b in buttons)
        {
            // Clearing the log before each press lets the exact-match check see that press's sound
            // and nothing else.
            Game.log.GetStringBuilder().Clear();
            Game.run("press lobby_script " + b.method);
            // Exactly one panel may be active after each press.
            Assert.Equal(new[] { b.panel }, Array.FindAll(panels, p => p.activeSelf));
            Assert.Equal(b.sound == null ? "" : "Sound: " + b.sound + Environment.NewLine, Game.log.ToString());
        }
    }

    [Fact]
    public void Add_coins_saves_100_more()
    {
        Game.start();
        Game.run("press lobby_script add_money", "wait 0.1", "show");
        // One press adds 100 to the seeded 100.
        Assert.Equal(200, PlayerPrefs.GetInt("money"));
        Assert.Contains("Money: 200", Game.log.ToString());
    }

    [Fact]
    public void Carousel_locks_ships_above_the_level_and_flies_the_unlocked_one()
    {
        Game.start();
        // The first `next_fun` shows the second ship, which at level 1 is locked until level 10.
        Game.run("press select_ship next_fun", "wait 0.1");
        Assert.Equal("Unlock at level 10", GameObject.Find("Locked_text").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Null(GameObject.Find("Play_online"));
        // A locked ship is not saved, so "ship" stays 1.
        Assert.Equal(1, PlayerPrefs.GetInt("ship"));
        PlayerPrefs.SetInt("LVL", 10);
        Game.start(fresh_save: false);
        // At level 10 the same ship can be chosen; it is saved as 2 and flown with `Ship2` active.
        Game.run("press select_ship next_fun", "press lobby_script play_btn", "wait 0.2");
        Assert.Equal(2, PlayerPrefs.GetInt("ship"));
        Assert.Equal(2, Game.ship.player_ship);
        Assert.True(Game.ship.Ship2.activeSelf);
    }

    [Theory]
    [InlineData(1, 9, 10)]
    [InlineData(2, 19, 20)]
    [InlineData(3, 29, 30)]
    public void Ships_unlock_exactly_at_their_level(int index, int below, int at)
    {
        // Each ship is tried one level below its unlock level and at it, e.g. index 2: level 19
        // keeps ship 2, level 20 saves ship 3.
        foreach (int level in new[] { below, at })
        {
            // Clearing all prefs before each try leaves only the level in the save.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("LVL", level);
            Game.start(fresh_save: false);
            for (int i = 0; i < index; i++) Game.run("press select_ship next_fun");
            Assert.Equal(level == at, GameObject.Find("Play_online") != null);
            Assert.Equal(level == at ? index + 1 : index, PlayerPrefs.GetInt("ship"));
        }
    }

    [Fact]
    public void Market_buys_consumables_and_labels_them()
    {
        Game.start();
        Game.run("press market_place purchase_w1", "press lobby_script market_btn", "wait 0.1", "show");
        // Ten mines for 50 coins: 100 → 50 coins and 5 → 15 mines.
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        Assert.Equal(15, PlayerPrefs.GetInt("mines_n"));
        Assert.Contains("Mine_price: 50", Game.log.ToString());
        Assert.Contains("Mines_loaded: Loaded: 15", Game.log.ToString());
        Assert.Contains("Sound: buy", Game.log.ToString());
    }

    [Fact]
    public void Market_denies_short_coins_and_owned_gadgets_and_equips_owned_crystals_free()
    {
        Game.start();
        player_data pd = Game.script<player_data>();
        // 100 coins is too little for slot 3's gadget, so it is denied with the deny sound.
        Game.run("press market_place purchase_w3");
        Assert.Equal(0, pd.weapon3_owned);
        Assert.Contains("Sound: deny", Game.log.ToString());
        pd.money = 1000;
        // The first press pays 500; the second is refused because the gadget is owned.
        Game.run("press market_place purchase_w3", "press market_place purchase_w3");
        Assert.Equal(500, pd.money);
        Game.run("press market_place purchase_c1", "press market_place purchase_cd", "press market_place purchase_c1", "wait 0.1");
        // The three crystal presses cost 200 in all, and pressing c1 again equips it.
        Assert.Equal(300, pd.money);
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosenC"));
        market_place market = Game.script<market_place>();
        Assert.Equal(("Owned", "Equiped", "Owned"), (market.w3_txt.text, market.c1_txt.text, market.cd_txt.text));
    }

    [Fact]
    public void Shop_offers_only_play_the_button_sound()
    {
        Game.start();
        for (int i = 1; i <= 7; i++) Game.run("press shop_script buy_offer" + i);
        // Splitting on the marker yields one more piece than matches, so 7 offers give exactly 7
        // button sounds.
        Assert.Equal(7, Game.log.ToString().Split("Sound: btn").Length - 1);
        // The offers give no coins.
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void Stay_online_bonus_pays_the_amount_shown()
    {
        Game.start();
        Game.run("wait 296", "show");
        // After 296 s the bonus is ready and worth 20.
        Assert.Contains("Bonus_time: COLLECT", Game.log.ToString());
        Assert.Contains("Bonus_amount: 20", Game.log.ToString());
        Game.run("press stayonline_bonus collect_bonus", "wait 0.1");
        Assert.Equal(120, PlayerPrefs.GetInt("money"));
        // Collecting pays the 20, and the next bonus shown is 60.
        Assert.Equal("60", GameObject.Find("Bonus_amount").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void Bonus_counts_down_from_five_minutes_and_waits_longer_after_a_collect()
    {
        Game.start(to_menu: false);
        Game.until_menu();
        // "show" at 0.03 s reads the full 5:00; the press at 290 s comes too early and pays
        // nothing.
        Game.run("wait 0.03", "show", "wait 290", "press stayonline_bonus collect_bonus");
        Assert.Contains("Bonus_time: 5:00", Game.log.ToString());
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
        // The press 6 s later pays 20; one 400 s after that collect pays nothing.
        Game.run("wait 6", "press stayonline_bonus collect_bonus", "wait 400", "press stayonline_bonus collect_bonus");
        Assert.Equal(120, PlayerPrefs.GetInt("money"));
        Game.run("wait 200", "press stayonline_bonus collect_bonus");
        // 600 s after the collect, the 60 bonus is paid: 120 → 180.
        Assert.Equal(180, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void Tutorial_opens_once_and_steps_through_hints()
    {
        Game.start();
        // On a fresh save the tutorial opens on its first hint.
        Assert.NotNull(GameObject.Find("Hint_1"));
        Game.run("press tutorial_script next_hint");
        Assert.Null(GameObject.Find("Hint_1"));
        Assert.NotNull(GameObject.Find("Hint_2"));
        Game.run("press tutorial_script open_close_tutorial");
        Assert.Null(GameObject.Find("Hint_2"));
        // Restarting with the saved state does not open it again.
        Game.start(fresh_save: false);
        Assert.Null(GameObject.Find("Hint_1"));
    }

    [Fact]
    public void Tutorial_wraps_to_the_first_hint_after_the_last()
    {
        Game.start();
        Game.run("press tutorial_script next_hint", "press tutorial_script next_hint", "press tutorial_script next_hint");
        // Three `next_hint` presses step past the last hint, leaving none active.
        Assert.Empty(Array.FindAll(Game.script<tutorial_script>().hints, h => h.activeSelf));
        Game.run("press tutorial_script open_close_tutorial");
        // Reopening the tutorial starts again from the first hint.
        Assert.NotNull(GameObject.Find("Hint_1"));
    }

    [Fact]
    public void Mute_switch_toggles_listener_volume_and_icon()
    {
        Game.start();
        Game.run("press music_on_off mute_switch");
        Assert.Equal((0f, "music_off"), (AudioListener.volume, Game.script<music_on_off>().sound_s.sprite.name));
        Game.run("press music_on_off mute_switch");
        Assert.Equal((1f, "music_on"), (AudioListener.volume, Game.script<music_on_off>().sound_s.sprite.name));
        // Muted before a match, the menu that loads after it still shows it, and one press unmutes.
        Game.run("press music_on_off mute_switch", "press lobby_script play_btn", "wait 0.2", "press GameManager LeaveRoom", "wait 0.2");
        // The menu loaded after the match still shows the muted icon.
        Assert.Equal("music_off", Game.script<music_on_off>().sound_s.sprite.name);
        Game.run("press music_on_off mute_switch");
        Assert.Equal(1f, AudioListener.volume);
    }

    /// <summary>
    /// Writes a feed whose single share unit is named by `unit`, with a title, text, a four-byte
    /// image and a link. Points `Host.share_feed_setting` at the feed, clears saved images, presses
    /// share for the "menu" placement and returns the log.
    /// </summary>
    static string share(string unit)
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllBytes(Path.Combine(dir, "post.png"), new byte[] { 137, 80, 78, 71 });
        File.WriteAllText(Path.Combine(dir, "feed.xml"), "<Feed><ShareUnit><Unit name=\"" + unit + "\"><POST_TITLE>Space fight</POST_TITLE>" +
            "<POST_TEXT>Play with me</POST_TEXT><IMG_PATH>" + new Uri(Path.Combine(dir, "post.png")) + "</IMG_PATH><POST_LINK>link.example</POST_LINK></Unit></ShareUnit></Feed>");
        Environment.SetEnvironmentVariable(Host.share_feed_setting, new Uri(Path.Combine(dir, "feed.xml")).ToString());
        Game.start();
        // Old images are removed so that the caller can count only those saved by this share.
        foreach (string old in Directory.GetFiles(Application.persistentDataPath, "*.png")) File.Delete(old);
        Game.run("press lobby_script share_btn menu", "wait 0.3");
        return Game.log.ToString();
    }

    [Fact]
    public void Share_saves_the_feed_image_and_starts_the_share_intent()
    {
        string log = share("menu");
        // The send intent carries the feed's text and link, its title as subject, and the image
        // type.
        Assert.Contains("startActivity: android.content.Intent(setAction=android.content.Intent.ACTION_SEND", log);
        Assert.Contains("android.content.Intent.EXTRA_TEXT=Play with me link.example, android.content.Intent.EXTRA_SUBJECT=Space fight, setType=image/jpeg", log);
        string[] saved = Directory.GetFiles(Application.persistentDataPath, "*.png");
        // Exactly one image is saved, with the feed image's bytes unchanged.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(Assert.Single(saved)));
    }

    [Fact]
    public void Share_feed_without_the_placement_shares_nothing()
    {
        // A unit named for another placement gives no match: no intent and no saved image.
        Assert.DoesNotContain("startActivity", share("other"));
        Assert.Empty(Directory.GetFiles(Application.persistentDataPath, "*.png"));
    }

    [Fact]
    public void More_games_opens_the_link_and_the_banner_hides()
    {
        Game.start();
        Game.run("press branding call_more_games", "press branding destroy_banner");
        // The two presses must produce the URL open and then the banner hide as the last two log
        // lines.
        Assert.EndsWith("OpenURL: https://example.com/more-games" + Environment.NewLine + "Banner banner-unit-id: hidden" + Environment.NewLine, Game.log.ToString());
    }

    [Fact]
    public void Decoration_turns_at_its_rotate_speed()
    {
        Game.start();
        Transform planet = GameObject.Find("Planet").transform;
        // Comparing the forward vector before and after one second measures the turn.
        Vector3 before = planet.rotation * Vector3.forward;
        Game.run("wait 1");
        Vector3 after = planet.rotation * Vector3.forward;
        // A dot product of 0.866 is cos 30°, so the planet turns 30 degrees per second.
        Assert.Equal(0.866f, before.x * after.x + before.y * after.y + before.z * after.z, 3);
        // The forward vector stays at y = 0, so the turn is about the y axis.
        Assert.Equal(0, after.y, 3);
    }
}
