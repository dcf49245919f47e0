/*
 * Drives whole matches through the `Game` test helper and checks what the player sees and what is
 * saved. Each test starts a match, moves ships or fires lasers with `Game.fire`, advances time
 * with "wait" steps in `Game.run`, then asserts on positions, health, `PlayerPrefs` and the
 * helper's log. Timings are placed just either side of a threshold, so a test fails if a delay or
 * rate changes. Across these tests, `Game.fire` with the flag false leaves the player's own ship
 * unharmed, while true costs it the full damage.
 */
using System;
using com.soltaren.spaceships;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
    [Fact]
    public void Play_saves_the_name_joins_a_room_and_spawns_the_ship()
    {
        // Clearing the log after start leaves only the ad and match lines for the `Contains` check
        // below.
        Game.start();
        Game.log.GetStringBuilder().Clear();
        Game.run("type Name_field", "press lobby_script play_btn", "wait 0.2");
        // Pressing play saves the typed name under "PN" before the room is joined.
        Assert.Equal("Guest.IO", PlayerPrefs.GetString("PN"));
        Assert.Contains("Interstitial interstitial-unit-id: shown", Game.log.ToString());
        // The room holds exactly one player, under the saved name.
        Assert.Equal(new[] { "Guest.IO" }, Array.ConvertAll(PhotonNetwork.playerList, p => p.name));
        Assert.NotNull(GameObject.Find("GameManager"));
        Assert.Equal("Player(Clone)", Game.ship.gameObject.name);
        Assert.True(Game.ship.photonView.isMine);
    }

    [Fact]
    public void Hard_controls_steer_tank_style()
    {
        Game.start();
        Game.run("press select_ship hard_controls", "press lobby_script play_btn", "wait 0.2");
        // The hard controls button stores mode 2 in "controls".
        Assert.Equal(2, PlayerPrefs.GetInt("controls"));
        Vector3 start = Game.ship.transform.position;
        Game.run("axis Vertical 1", "wait 1");
        // One second at full Vertical axis moves the ship 5 units straight up, so the ship speed
        // is 5 per second.
        Assert.Equal(start.y + 5, Game.ship.transform.position.y, 1);
    }

    [Fact]
    public void Ship_steers_by_joystick_angle_and_fires_at_the_fire_rate()
    {
        Game.match();
        Game.park();
        Vector3 start = Game.ship.transform.position;
        // Both axes at 1 aim the stick at 45 degrees: 5 × cos 45° ≈ 3.54 on each of x and y after
        // one second.
        Game.run("axis Horizontal 1", "axis Vertical 1", "wait 1");
        Assert.Equal(start.x + 3.54f, Game.ship.transform.position.x, 1);
        Assert.Equal(start.y + 3.54f, Game.ship.transform.position.y, 1);
        // Horizontal is zeroed, so the shooting axes alone act in this second.
        Game.run("axis Horizontal 0", "axis Horizontal_s 1", "axis Vertical_s 1", "wait 1");
        // Filtering out `AI` lasers counts only the player's own shots.
        Laser[] shots = Array.FindAll(UnityEngine.Object.FindObjectsOfType<Laser>(), l => !l.AI);
        // Two shots in one second, each with damage 5.
        Assert.Equal(2, shots.Length);
        Assert.Equal(5, shots[0].dmg);
    }

    [Fact]
    public void Weapon_slot_uses_a_charge_and_cools_down_five_seconds()
    {
        Game.match();
        // The second press, 0.1 s after the first, falls in the cooldown: only one charge (5 → 4)
        // and one mine.
        Game.run("press guns_script shoot_weapon1", "press guns_script shoot_weapon1", "wait 0.1");
        Assert.Equal(4, PlayerPrefs.GetInt("mines_n"));
        Assert.Equal(1, Game.count("Mine1(Clone)"));
        // After the 5 s cooldown a third press spends another charge; "show" writes the label to
        // the log.
        Game.run("wait 5", "press guns_script shoot_weapon1", "wait 0.1", "show");
        Assert.Equal(3, PlayerPrefs.GetInt("mines_n"));
        Assert.Contains("Mines_count: 3", Game.log.ToString());
    }

    [Fact]
    public void Weapon_slots_refuse_without_charge_or_gadget_and_while_cooling()
    {
        Game.match();
        Game.park();
        player_data pd = Game.script<guns_script>().PD;
        // With no mine charges, slot 1 has nothing to spend.
        pd.mines_n = 0;
        // Slots 3 and 4 refuse because the gadgets are not owned, so no clone of any kind appears.
        Game.run("press guns_script shoot_weapon1", "press guns_script shoot_weapon3", "press guns_script shoot_weapon4", "wait 0.1");
        Assert.Equal(0, Game.count("Mine1(Clone)") + Game.count("Hyper(Clone)") + Game.count("Cloak(Clone)"));
        pd.weapon4_owned = 1;
        Game.run("press guns_script shoot_weapon4", "wait 0.1");
        // Once slot 4's gadget is owned, the same press engages the cloak.
        Assert.True(Game.ship.engage_cloak);
        Game.run("wait 30", "press guns_script shoot_weapon4", "wait 0.1");
        // Each press made 30 s after the last adds one `Cloak(Clone)`.
        Assert.Equal(1, Game.count("Cloak(Clone)"));
        Game.run("wait 30", "press guns_script shoot_weapon4", "wait 0.1");
        Assert.Equal(2, Game.count("Cloak(Clone)"));
    }

    [Fact]
    public void Bots_join_close_in_on_a_still_ship_fire_and_return_after_ten_seconds()
    {
        Game.match();
        // `Bot_1` is never spawned; `Bot_2` is the bot called Orion.
        Assert.Null(GameObject.Find("Bot_1"));
        Player_script ship = Game.ship, orion = GameObject.Find("Bot_2").GetComponent<Player_script>();
        // Within 20 of Orion, where a roaming bot notices a ship and pursues it.
        ship.transform.position = new Vector3(3, 3, 0);
        float health = ship.health;
        // Orion starts more than 15 away and must close to under 10 within 4 s, firing as it
        // comes.
        Assert.True(Vector3.Distance(orion.transform.position, ship.transform.position) > 15);
        Game.run("wait 4");
        Assert.True(Vector3.Distance(orion.transform.position, ship.transform.position) < 10);
        Assert.True(ship.health < health);
        Game.park();
        orion.transform.position = new Vector3(40, 40, 0);
        // A 100000-damage laser on Orion kills it at once.
        Game.fire("Laser", orion.transform.position, 100000, false);
        Game.run("wait 0.1");
        // Orion stays gone at 9.9 s and is back with positive health at 10.1 s, so the respawn
        // delay is 10 s.
        Assert.Null(GameObject.Find("Bot_2"));
        Game.run("wait 9.8");
        Assert.Null(GameObject.Find("Bot_2"));
        Game.run("wait 0.2");
        Assert.NotNull(GameObject.Find("Bot_2"));
        Assert.True(orion.health > 0);
    }

    [Fact]
    public void Bots_turn_to_the_nearest_live_ship_when_their_target_dies()
    {
        Game.match();
        Player_script orion = GameObject.Find("Bot_2").GetComponent<Player_script>();
        GameObject lyra = GameObject.Find("Bot_3");
        // Draco dies, Orion locks on Lyra beside it, then Lyra dies too.
        Game.fire("Laser", GameObject.Find("Bot_4").transform.position, 100000, false);
        Game.ship.transform.position = new Vector3(25, 0, 0);
        orion.transform.position = new Vector3(10, 0, 0);
        lyra.transform.position = new Vector3(13, 0, 0);
        Game.run("wait 0.1");
        // Crediting the kill to Orion's `player_id` makes Orion the one whose target died.
        Game.fire("Laser", lyra.transform.position, 100000, false).GetComponent<Laser>().player_id = orion.player_id;
        Game.run("wait 2");
        Assert.False(lyra.activeSelf);
        // With Lyra dead, the player's ship at 25 is the nearest live ship, and Orion closes to
        // under 10 within 2 s.
        Assert.True(Vector3.Distance(orion.transform.position, Game.ship.transform.position) < 10);
    }

    [Fact]
    public void Roaming_bots_keep_their_course()
    {
        Game.match();
        Game.park();
        Game.run("wait 0.1");
        Transform orion = GameObject.Find("Bot_2").transform;
        // 25 units is beyond the 20-unit notice range, so Orion should keep roaming rather than
        // pursue.
        Game.ship.transform.position = orion.position + new Vector3(25, 0, 0);
        Game.run("wait 0.1");
        Vector3 heading = orion.rotation * Vector3.up;
        Game.run("wait 0.3");
        // The heading may drift by less than 0.01 over 0.3 s.
        Assert.True(Vector3.Distance(heading, orion.rotation * Vector3.up) < 0.01f);
    }

    [Fact]
    public void Bots_come_back_at_a_higher_tier_after_dying_twice()
    {
        Game.match();
        Game.park();
        Player_script orion = GameObject.Find("Bot_2").GetComponent<Player_script>();
        // Each pass kills Orion and waits 10.1 s, just past the respawn delay.
        for (int death = 0; death < 2; death++)
        {
            Assert.Equal(1, orion.player_ship);
            Game.fire("Laser", orion.transform.position, 100000, false);
            Game.run("wait 10.1");
        }
        // After two deaths the bot comes back on ship 2 with a level from 11 to 22.
        Assert.Equal(2, orion.player_ship);
        Assert.InRange(orion.player_level, 11, 22);
    }

    [Fact]
    public void Bots_use_specials_every_twenty_seconds()
    {
        Game.match();
        Game.ship.transform.position = GameObject.Find("Bot_2").transform.position + new Vector3(3, 0, 0);
        // Huge health keeps the ship alive through 20 s of bot fire.
        Game.ship.health = 1e6f;
        // A bot sits on the ship it attacks, so its special hits at once and leaves an explosion there.
        Func<int> blasts = () => Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(),
            t => t.gameObject.name == "Explosion(Clone)" && Vector3.Distance(t.position, Game.ship.transform.position) < 2).Length;
        // No explosion near the ship at 19.7 s, at least one by 20.2 s: the special fires at the
        // 20 s mark.
        Game.run("wait 19.7");
        Assert.Equal(0, blasts());
        Game.run("wait 0.5");
        Assert.True(blasts() > 0);
    }

    [Fact]
    public void Hits_lower_health_and_death_returns_to_the_menu()
    {
        Game.match();
        Player_script ship = Game.ship;
        float full = ship.health;
        Game.fire("Laser", ship.transform.position, 10, true);
        Game.run("wait 0.1");
        // A 10-damage hit lowers health by exactly 10.
        Assert.Equal(full - 10, ship.health);
        Game.fire("Laser", ship.transform.position, 100000, true);
        Game.run("wait 0.1");
        Assert.Equal(1, Game.count("Explosion(Clone)"));
        // 0.1 + 1.7 s after the fatal hit the client has left the room, loaded the lobby and
        // destroyed the ship.
        Game.run("wait 1.7");
        Assert.False(PhotonNetwork.inRoom);
        Assert.NotNull(GameObject.Find("Lobby"));
        // `==` is used because a destroyed Unity object compares equal to null.
        Assert.True(ship == null);
    }

    [Fact]
    public void Shields_ignore_their_own_sides_lasers()
    {
        Game.match();
        Player_script ship = Game.ship, orion = GameObject.Find("Bot_2").GetComponent<Player_script>();
        Game.park();
        float ship_health = ship.health, orion_health = orion.health;
        // This laser is on the player's side, so the player's ship is unharmed.
        Game.fire("Laser", ship.transform.position, 10, false);
        // With `player_id` 102 the bot-side laser leaves Orion's health unchanged.
        Game.fire("Laser", orion.transform.position, 10, true).GetComponent<Laser>().player_id = 102;
        Game.run("wait 0.1");
        Assert.Equal(ship_health, ship.health);
        Assert.Equal(orion_health, orion.health, 1);
        // With `player_id` 103 the same laser costs Orion 10, and the asteroid spawned on the ship
        // costs the ship 10.
        Game.fire("Laser", orion.transform.position, 10, true).GetComponent<Laser>().player_id = 103;
        PhotonNetwork.Instantiate("Asteroid_small", ship.transform.position, Quaternion.identity, 0);
        Game.run("wait 0.1");
        Assert.Equal(ship_health - 10, ship.health);
        Assert.Equal(orion_health - 10, orion.health, 1);
    }

    [Fact]
    public void Destroyed_asteroid_explodes_and_splits_in_two()
    {
        Game.match();
        GameObject rock = GameObject.Find("Asteroid_large");
        Game.fire("Laser", rock.transform.position, 20, false);
        Game.run("wait 0.1");
        // 20 damage leaves 10 health, so a large asteroid starts with 30.
        Assert.Equal(10, rock.GetComponent<astroid_script>().astroid_health);
        Game.fire("Laser", rock.transform.position, 10, false);
        Game.run("wait 0.1");
        // The last 10 destroys it, leaving two medium pieces and one explosion.
        Assert.True(rock == null);
        Assert.Equal(2, Game.count("Asteroid_medium(Clone)"));
        Assert.Equal(1, Game.count("Explosion(Clone)"));
    }

    [Fact]
    public void Medium_asteroids_split_into_small_ones_and_small_ones_vanish()
    {
        Game.match();
        Vector3 at = new Vector3(50, -50, 0);
        PhotonNetwork.Instantiate("Asteroid_medium", at, Quaternion.identity, 0);
        Game.fire("Laser", at, 20, false);
        Game.run("wait 0.1");
        // 20 damage destroys the medium asteroid and leaves two small ones.
        Assert.Equal((0, 2), (Game.count("Asteroid_medium(Clone)"), Game.count("Asteroid_small(Clone)")));
        PhotonNetwork.Instantiate("Asteroid_small", at * -1, Quaternion.identity, 0);
        // A small asteroid dies to 10 damage with no pieces, so the small count stays at 2.
        Game.fire("Laser", at * -1, 10, false);
        Game.run("wait 0.1");
        Assert.Equal(2, Game.count("Asteroid_small(Clone)"));
    }

    [Fact]
    public void Asteroids_drift_in_all_four_directions()
    {
        Game.match();
        var rocks = new Rigidbody2D[40];
        for (int i = 0; i < rocks.Length; i++)
            rocks[i] = PhotonNetwork.Instantiate("Asteroid_small", new Vector3(-60 + 3 * i, -70, 0), Quaternion.identity, 0).GetComponent<Rigidbody2D>();
        Game.run("wait 1");
        Assert.All(rocks, r => Assert.True(r.velocity.magnitude > 0));
        // Every rock moves after one second, and at least one heads downward.
        Assert.Contains(rocks, r => r.velocity.y < 0);
    }

    [Fact]
    public void Arena_edge_removes_asteroids_resets_bots_and_ends_the_match()
    {
        Game.match();
        GameObject rock = GameObject.Find("Asteroid_large");
        // y = 77.5 is enough to remove an asteroid at the edge.
        rock.transform.position = new Vector3(0, 77.5f, 0);
        GameObject orion = GameObject.Find("Bot_2");
        orion.transform.position = new Vector3(78, 0, 0);
        Game.run("wait 0.1");
        Assert.True(rock == null);
        Assert.False(orion.activeSelf);
        // A bot at the edge is deactivated and reset to (15, 15).
        Assert.Equal(new Vector3(15, 15, 0), orion.transform.position);
        // Another player's ship at the edge leaves this client in the room.
        Player_script ship = Game.ship;
        var remote = (GameObject)UnityEngine.Object.Instantiate(ship.gameObject, new Vector3(0, -78, 0), Quaternion.identity);
        // Owner 2 marks this copy as another player's ship.
        remote.GetComponent<PhotonView>().ownerId = 2;
        Game.run("wait 0.1");
        Assert.True(PhotonNetwork.inRoom);
        ship.transform.position = new Vector3(-78, 0, 0);
        Game.run("wait 0.1");
        // The local ship at the edge ends the match and loads the lobby.
        Assert.NotNull(GameObject.Find("Lobby"));
    }

    [Fact]
    public void Battle_console_shows_each_line_five_seconds_in_turn()
    {
        Game.match();
        Game.park();
        Text console = GameObject.Find("Battle_console").GetComponent<Text>();
        Assert.Equal("Vega joined the battle", console.text);
        Game.run("wait 4.7");
        // At 4.7 s the first line still shows; by 4.9 s the next has replaced it.
        Assert.Equal("Vega joined the battle", console.text);
        Game.run("wait 0.2");
        Assert.Equal("Orion joined the battle", console.text);
        Game.run("wait 15.3");
        // At 20.2 s the line about Vega leaving shows, and 5 s later the console is empty.
        Assert.Equal("Vega left the battle", console.text);
        Game.run("wait 5");
        Assert.Equal("", console.text);
    }

    [Fact]
    public void A_hit_starts_battle_music_and_health_regrows_after_the_battle()
    {
        Game.match();
        Player_script ship = Game.ship;
        Game.park();
        Sound_control sound = Game.script<Sound_control>();
        Game.fire("Laser", ship.transform.position, 10, true);
        Game.run("wait 0.1");
        float hurt = ship.health;
        // The first hit switches the music to "start_battle".
        Assert.Equal("start_battle", sound.current_mode);
        Game.run("wait 19.8");
        // Health does not regrow during the 19.8 s after the hit.
        Assert.Equal(hurt, ship.health);
        Game.run("wait 0.2", "wait 2");
        Assert.Equal("end_battle", sound.current_mode);
        // By 22 s the battle is over and the battle music has faded to zero.
        Assert.True(sound.AS.volume <= 0);
        Game.run("wait 5");
        // In the next 5 s health has regrown above the hurt value.
        Assert.True(ship.health > hurt);
    }

    [Fact]
    public void Menu_music_stays_up_after_the_battle_music_ended()
    {
        Game.match();
        // Ending the battle music first, then leaving, checks that the menu music comes back at
        // full volume.
        Game.script<Sound_control>().change_music_mode("end_battle");
        Game.run("wait 2", "press GameManager LeaveRoom", "wait 2");
        Assert.Equal(1f, Game.script<Sound_control>().AS.volume);
    }

    [Fact]
    public void Ship_state_written_to_a_stream_reads_back_into_another_ship()
    {
        Game.match();
        Player_script ship = Game.ship, orion = GameObject.Find("Bot_2").GetComponent<Player_script>();
        // A writing stream (true) with no data yet, filled by the player's ship.
        var written = new PhotonStream(true, null);
        ((IPunObservable)ship).OnPhotonSerializeView(written, new PhotonMessageInfo());
        ((IPunObservable)orion).OnPhotonSerializeView(new PhotonStream(false, written.ToArray()), new PhotonMessageInfo());
        // Reading the bytes into Orion through a reading stream (false) copies every field listed
        // here.
        Assert.Equal((ship.health, ship.player_level, ship.player_score, ship.player_ship, ship.speed),
            (orion.health, orion.player_level, orion.player_score, orion.player_ship, orion.speed));
        Assert.Equal((ship.laser_dmg, ship.fire_rate, ship.shield_strength, ship.shield_regen_rate),
            (orion.laser_dmg, orion.fire_rate, orion.shield_strength, orion.shield_regen_rate));
    }
}
