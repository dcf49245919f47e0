// The host: plays Unity's part for the game's scripts. It builds the scenes and prefabs in code (the
// fields set are what Unity's inspector would hold; art is blank), runs frames of 1/30 s and takes a
// player's touches as typed commands, one a line:
//   wait SECONDS | press SCRIPT METHOD [ARG] | type OBJECT TEXT | axis NAME VALUE | show
using System;
using System.Globalization;
using System.Reflection;
using com.soltaren.spaceships;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Host keeps the prefabs that build_prefabs makes in static fields, so the scene builders that run
/// later can wire them into the objects they create. start builds them again on every call, so
/// calling start a second time begins afresh.
/// </summary>
public static class Host
{
    // The share feed's address: a setting, never a fixed address.
    public const string share_feed_setting = "SPACESHIPS_SHARE_FEED";
    /// <summary>
    /// These are the joystick axes that start unregisters. Values set by earlier axis commands
    /// therefore do not carry over, and the stub's GetAxis gives 0 for each of them until it is set
    /// again.
    /// </summary>
    static readonly string[] axes = { "Horizontal", "Vertical", "Horizontal_s", "Vertical_s" };
    /// <summary>
    /// build_prefabs fills these and the scene builders read them. start hands build_prefabs to
    /// Engine.Build before it adds or loads any scene.
    /// </summary>
    static GameObject player_prefab, laser_prefab, explosion_prefab, large_asteroid;

    public static void Main()
    {
        // The first scene is built and started before any command is read.
        start();
        // Commands are read until standard input ends, when ReadLine gives null. Each line runs to
        // completion before the next one is read.
        string line;
        while ((line = Console.ReadLine()) != null) command(line);
    }

    public static void start()
    {
        // PhotonNetwork keeps its room and connection in static fields, so a new start first
        // leaves any room and disconnects.
        PhotonNetwork.Disconnect();
        Engine.Reset();
        // Unregistering the axes clears joystick values that an earlier run left behind.
        foreach (string axis in axes) CrossPlatformInputManager.UnRegisterVirtualAxis(axis);
        Engine.Build(build_prefabs);
        Engine.AddScene("Loading", build_loading);
        Engine.AddScene("Menu", build_menu);
        Engine.AddScene("Game", build_game);
        Application.LoadLevel("Loading");
        // A frame of zero length lets the loading scene's scripts run once before the first
        // command arrives.
        Engine.Frame(0);
    }

    public static void command(string line)
    {
        // The line is split into at most four parts, so a press argument keeps its spaces. For
        // example, "press lobby_script set_name Big Red" gives w[3] = "Big Red". An empty line
        // gives w[0] = "" and falls to the help text.
        string[] w = line.Trim().Split(' ', 4);
        switch (w[0])
        {
            case "wait":
                // Seconds are turned into whole frames of 1/30 s. "wait 0.5" runs Math.Round(15) =
                // 15 frames, while "wait 0.01" rounds to 0 and runs none. The invariant culture
                // makes "." the decimal mark whatever the machine's locale is.
                for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 30); i > 0; i--) Engine.Frame(1 / 30f);
                break;
            case "press":
                // This takes the first active script whose class name matches exactly. If several
                // scripts share that class, the one that comes first from FindObjectsOfType is
                // used.
                MonoBehaviour script = Array.Find(UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(), s => s.GetType().Name == w[1]);
                // GetMethod without binding flags finds public methods only, and it throws if the
                // name is overloaded.
                MethodInfo method = script?.GetType().GetMethod(w[2]);
                // A method with parameters gets exactly one argument: the fourth word onward, or
                // an empty string when it is absent. A method that needs more arguments, or a
                // non-string argument, makes Invoke throw.
                if (method == null) Console.WriteLine("no active " + w[1] + " with a button " + w[2]);
                else method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { w.Length > 3 ? w[3] : "" });
                break;
            case "type":
                // The line is split again into three parts so the TEXT keeps all its spaces. For
                // example, "type Name_field Captain Nova" sets the text to "Captain Nova".
                w = line.Trim().Split(' ', 3);
                // GameObject.Find matches active objects by name, so an inactive Text field cannot
                // be typed into.
                Text field = GameObject.Find(w[1])?.GetComponent<Text>();
                if (field == null) Console.WriteLine("no active Text named " + w[1]);
                else field.text = w.Length > 2 ? w[2] : "";
                break;
            case "axis":
                // The value stays on the axis until another axis command changes it or start
                // clears it.
                CrossPlatformInputManager.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture));
                break;
            case "show":
                // Every Text is printed first, then every Image or SpriteRenderer with its place
                // and facing, then every AudioSource that is playing.
                foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine(t.gameObject.name + ": " + t.text);
                foreach (Behaviour b in UnityEngine.Object.FindObjectsOfType<Behaviour>())
                {
                    if (!(b is Image || b is SpriteRenderer)) continue;
                    Transform at = b.transform;
                    // Up and right are the object's rotated axes. An object turned 90° about z
                    // prints up (-1, 0) and right (0, 1). The sprite name shows which blank art
                    // the object carries.
                    string seen = at.gameObject.name + " [" + ((b as Image)?.sprite ?? (b as SpriteRenderer).sprite)?.name + "] at " + xy(at.position)
                        + " up " + xy(at.rotation * Vector3.up) + " right " + xy(at.rotation * Vector3.right);
                    // Only renderers tinted away from white add a colour, which keeps plain
                    // objects' lines short.
                    if (b is SpriteRenderer r && !r.color.Equals(Color.white)) seen += " colour (" + num(r.color.r) + ", " + num(r.color.g) + ", " + num(r.color.b) + ")";
                    Console.WriteLine(seen);
                }
                foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>())
                    if (a.isPlaying) Console.WriteLine(a.gameObject.name + " plays " + a.clip?.name + " at volume " + num(a.volume * AudioListener.volume));
                break;
            default:
                Console.WriteLine("commands: wait SECONDS | press SCRIPT METHOD [ARG] | type OBJECT TEXT | axis NAME VALUE | show");
                break;
        }
    }

    /// <summary>
    /// The value is rounded to two places, and adding 0.0 turns a negative zero into zero, so
    /// -0.001 prints "0" and not "-0". The "0.##" format drops trailing zeros: 1.50 prints "1.5"
    /// and 2 prints "2".
    /// </summary>
    static string num(float v) => (Math.Round(v, 2) + 0.0).ToString("0.##", CultureInfo.InvariantCulture);
    /// <summary>
    /// Only x and y are printed, because everything sits in the z = 0 plane.
    /// </summary>
    static string xy(Vector3 v) => "(" + num(v.x) + ", " + num(v.y) + ")";

    /// <summary>
    /// A new object, tagged and parented. Its local position is reset so a child sits at its
    /// parent's origin until the caller moves it, and a null parent leaves it at the scene root.
    /// </summary>
    static GameObject obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = Vector3.zero;
        return go;
    }

    /// <summary>
    /// Text helper: a named object with a Text component set to the given value.
    /// </summary>
    static Text text(string name, GameObject parent = null, string value = "") { Text t = obj(name, parent).AddComponent<Text>(); t.text = value; return t; }
    // Blank art: a sprite named after the thing, on a UI Image or, in the world, on a SpriteRenderer.
    static Image image(string name, GameObject parent = null) { Image i = obj(name, parent).AddComponent<Image>(); i.sprite = sprite(name); return i; }
    /// <summary>
    /// The same object is returned so the call can wrap obj(...) inline.
    /// </summary>
    static GameObject drawn(GameObject go) { go.AddComponent<SpriteRenderer>().sprite = sprite(go.name); return go; }
    /// <summary>
    /// Every call makes a new sprite, so two sprites with the same name are still different
    /// objects.
    /// </summary>
    static Sprite sprite(string name) => new Sprite { name = name };
    static AudioClip clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The order matters. explosion_prefab must exist before any projectile or asteroid copies it
    /// into its script, and laser_prefab must exist before ship gives it to every gun.
    /// </summary>
    static void build_prefabs()
    {
        // The pool registers prefabs by name, which is how PhotonNetwork.Instantiate(prefab.name,
        // ...) finds them later. Registering a second prefab under the same name replaces the
        // first.
        var pool = (Photon.ResourcePool)PhotonNetwork.PrefabPool;
        explosion_prefab = drawn(obj("Explosion"));
        // Hyper and Cloak are registered as bare sprites with no script.
        foreach (string plain in new[] { "Hyper", "Cloak" }) pool.Register(Engine.Prefab(drawn(obj(plain))));
        pool.Register(Engine.Prefab(explosion_prefab));
        laser_prefab = projectile("Laser", 0, 20, 2, false);
        projectile("Mine1", 20, 0, 30, true);
        projectile("MMine", 25, 0, 30, true);
        projectile("missle1", 30, 12, 5, true);
        projectile("missle2", 40, 10, 5, true);
        GameObject next = null;
        // Each size is linked to the next smaller one. Size 1 gets next = null, size 2 gets the
        // size 1 prefab, and size 3 gets size 2, so after the loop next holds the size 3 asteroid.
        for (int size = 1; size <= 3; size++) pool.Register(Engine.Prefab(next = asteroid(size, next, Vector3.zero)));
        large_asteroid = next;
        // The player prefab is a human-controlled ship (ai false) at the origin, and its guns fire
        // laser_prefab.
        player_prefab = ship("Player", false, Vector3.zero).gameObject;
        pool.Register(Engine.Prefab(player_prefab));
    }

    /// <summary>
    /// Laser moves speed × deltaTime along its up axis each frame, so a mine built with speed 0
    /// stays where it is laid. life_time is in seconds.
    /// </summary>
    static GameObject projectile(string name, int dmg, float speed, float life_time, bool big)
    {
        // Every projectile carries the "laser" tag.
        GameObject go = drawn(obj(name, null, "laser"));
        go.AddComponent<CircleCollider2D>().radius = 0.2f;
        Laser laser = go.AddComponent<Laser>();
        laser.dmg = dmg;
        laser.speed = speed;
        laser.life_time = life_time;
        laser.big_projectile = big;
        laser.eplosion = explosion_prefab;
        ((Photon.ResourcePool)PhotonNetwork.PrefabPool).Register(Engine.Prefab(go));
        return go;
    }

    static GameObject asteroid(int size, GameObject next, Vector3 at)
    {
        // Collider radius, script radius and health all scale with size. A size 3 asteroid gets
        // radius 3 and health 30.
        GameObject go = drawn(obj(size == 3 ? "Asteroid_large" : size == 2 ? "Asteroid_medium" : "Asteroid_small", null, "astroid"));
        go.transform.position = at;
        go.AddComponent<CircleCollider2D>().radius = size;
        go.AddComponent<Rigidbody2D>();
        astroid_script a = go.AddComponent<astroid_script>();
        a.astroid_size = size;
        a.astroid_health = 10 * size;
        a.astroid = next;
        a.explosion = explosion_prefab;
        a.radius = size;
        return go;
    }

    // A ship: four hulls with 1, 2, 3 and 5 guns, and a shield; bots are built the same way.
    static Player_script ship(string name, bool ai, Vector3 at)
    {
        GameObject root = obj(name, null, "Player");
        root.transform.position = at;
        // PhotonView.RPC reaches only components on its own object, so the view sits on the same
        // object as Player_script for calls such as assign_values.
        root.AddComponent<PhotonView>();
        Player_script ps = root.AddComponent<Player_script>();
        ps.AI_controled = ai;
        ps.rot_speed = 150;
        // The four gun counts give one hull each, and Ship1 to Ship4 take them in this order.
        int[] gun_counts = { 1, 2, 3, 5 };
        var hulls = new GameObject[gun_counts.Length];
        for (int h = 0; h < hulls.Length; h++)
        {
            hulls[h] = drawn(obj("Ship" + (h + 1), root));
            var guns = new GameObject[gun_counts[h]];
            for (int g = 0; g < guns.Length; g++)
            {
                guns[g] = drawn(obj("Gun" + (g + 1), hulls[h]));
                // Guns are spread one unit apart and centred on the hull, 0.5 ahead of it. Three
                // guns sit at x = -1, 0 and 1, and two guns at -0.5 and 0.5.
                guns[g].transform.localPosition = new Vector3(g - (guns.Length - 1) / 2f, 0.5f, 0);
                Gun_script gun = guns[g].AddComponent<Gun_script>();
                gun.laser = laser_prefab;
                gun.AI = ai;
            }
            // Each hull's ship_guns holds only that hull's guns.
            hulls[h].AddComponent<ship_guns>().guns = guns;
        }
        ps.Ship1 = hulls[0];
        ps.Ship2 = hulls[1];
        ps.Ship3 = hulls[2];
        ps.Ship4 = hulls[3];
        // The shield is a child object with its own PhotonView and the "Shields" tag. Its 1.5
        // radius reaches past the gun row of a 1, 2 or 3 gun hull.
        GameObject shield = obj("Shield", root, "Shields");
        shield.AddComponent<CircleCollider2D>().radius = 1.5f;
        shield.AddComponent<PhotonView>();
        shield_script s = shield.AddComponent<shield_script>();
        s.PS = ps;
        s.AI_controled = ai;
        // drawn adds the SpriteRenderer and returns the shield, so GetComponent picks up that same
        // renderer.
        s.shield_visual = drawn(shield).GetComponent<SpriteRenderer>();
        s.sprite_animation = shield.AddComponent<Animator>();
        return ps;
    }

    static void build_loading()
    {
        // The branding values here are placeholder text that no ad network reads.
        branding b = obj("Branding").AddComponent<branding>();
        b.More_Games_Link = "https://example.com/more-games";
        b.Admob_inter_Code = "interstitial-unit-id";
        b.Admob_banner_Code = "banner-unit-id";
        GameObject sound = obj("Sound_control");
        AudioSource source = sound.AddComponent<AudioSource>();
        source.clip = clip("menu_music");
        Sound_control sc = sound.AddComponent<Sound_control>();
        sc.AS = source;
        sc.menu_sound = source.clip;
        sc.btn_s = clip("btn");
        sc.Loading_s = clip("loading");
        sc.slide_s = clip("slide");
        sc.buy_s = clip("buy");
        sc.deny_s = clip("deny");
        sc.end_hit_s = clip("end_hit");
        sc.lvl_up_s = clip("lvl_up");
        GameObject loading = obj("Loading");
        loading_scene ls = loading.AddComponent<loading_scene>();
        ls.speed = 150;
        ls.using_ads = true;
        ls.loading_bar = image("Loading_bar", loading).transform;
        // The bar starts at an x equal to loading_time as the new script holds it, since nothing
        // here sets that field.
        ls.loading_bar.localPosition = new Vector3(ls.loading_time, 0, 0);
    }

    static void build_menu()
    {
        // Each scene builds its own player_data. The game scene's GameManager calls load_game on
        // its copy at start.
        player_data pd = obj("Player_data").AddComponent<player_data>();
        GameObject share = obj("Share");
        share_script ss = share.AddComponent<share_script>();
        // An unset setting leaves the feed link empty.
        share.AddComponent<share_data_link>().XML_link = Environment.GetEnvironmentVariable(share_feed_setting) ?? "";

        lobby_script lobby = obj("Lobby").AddComponent<lobby_script>();
        lobby.PD = pd;
        lobby.SS = ss;
        // The lobby gets the prefab's Player_script, not the script of a live ship.
        lobby.PS = player_prefab.GetComponent<Player_script>();
        lobby.menu_ob = image("Main_menu").gameObject;
        lobby.add_money_ob = image("Add_money").gameObject;
        lobby.market_place_ob = image("Market").gameObject;
        lobby.help_page = image("Help").gameObject;
        lobby.credits_menu = image("Credits").gameObject;
        lobby.pregame_screen = image("Pre_game").gameObject;
        lobby.player_n = text("Name_field");
        lobby.Money_txt = text("Money", lobby.menu_ob);

        GameObject carousel = obj("Ship_select");
        select_ship sel = carousel.AddComponent<select_ship>();
        sel.PD = pd;
        sel.ships = new GameObject[4];
        // The carousel has one image per hull, Ship_1 to Ship_4, the same count as the ship's four
        // hulls.
        for (int i = 0; i < sel.ships.Length; i++) sel.ships[i] = image("Ship_" + (i + 1), carousel).gameObject;
        sel.next_btn = image("Next", carousel).gameObject;
        sel.prev_btn = image("Prev", carousel).gameObject;
        sel.current_lvl = text("Current_level", carousel);
        sel.mu_btn = image("Play_online", carousel).gameObject;
        sel.si_btn = image("Play_solo", carousel).gameObject;
        sel.locked_txt_obj = obj("Locked", carousel);
        sel.locked_txt = text("Locked_text", sel.locked_txt_obj);
        sel.lock_s = image("Lock", carousel).gameObject;
        sel.guns_txt = text("Guns", carousel);
        sel.ec_on = sprite("easy_on");
        sel.ec_off = sprite("easy_off");
        sel.hc_on = sprite("hard_on");
        sel.hc_off = sprite("hard_off");
        sel.ec = image("Easy_controls", carousel);
        sel.hc = image("Hard_controls", carousel);

        market_place market = obj("Market_place").AddComponent<market_place>();
        market.PD = pd;
        market.weapon1_price = 50;
        market.weapon2_price = 75;
        market.weapon3_price = 500;
        market.weapon4_price = 500;
        market.weapon5_price = 100;
        market.weapon6_price = 150;
        market.cristal1_price = 200;
        market.cristal2_price = 300;
        market.cristal3_price = 400;
        market.cristal4_price = 500;
        market.cristal5_price = 600;
        // Both shop windows are children of the Market screen.
        market.we_window = image("Weapons", lobby.market_place_ob).gameObject;
        market.cr_window = image("Crystals", lobby.market_place_ob).gameObject;
        market.w1_txt = text("Mine_price", market.we_window);
        market.w2_txt = text("Magnetic_mine_price", market.we_window);
        market.w3_txt = text("Hyperspace_price", market.we_window);
        market.w4_txt = text("Cloak_price", market.we_window);
        market.w5_txt = text("Missile_price", market.we_window);
        market.w6_txt = text("Homing_missile_price", market.we_window);
        market.am1 = text("Mines_loaded", market.we_window);
        market.am2 = text("Magnetic_mines_loaded", market.we_window);
        market.am3 = text("Missiles_loaded", market.we_window);
        market.am4 = text("Homing_missiles_loaded", market.we_window);
        market.cd_txt = text("Crystal_default", market.cr_window);
        market.c1_txt = text("Crystal_1", market.cr_window);
        market.c2_txt = text("Crystal_2", market.cr_window);
        market.c3_txt = text("Crystal_3", market.cr_window);
        market.c4_txt = text("Crystal_4", market.cr_window);
        market.c5_txt = text("Crystal_5", market.cr_window);

        shop_script shop = obj("Shop").AddComponent<shop_script>();
        shop.PD = pd;

        GameObject bonus = obj("Stay_online_bonus", lobby.menu_ob);
        stayonline_bonus sb = bonus.AddComponent<stayonline_bonus>();
        sb.PD = pd;
        sb.time_txt = text("Bonus_time", bonus);
        sb.bonus_txt = text("Bonus_amount", bonus);

        GameObject tutorial = obj("Tutorial");
        tutorial_script tut = tutorial.AddComponent<tutorial_script>();
        // The hint array is sized to the three hint strings built below it.
        tut.hints = new GameObject[3];
        string[] hints = { "Steer with the left joystick", "Fire with the right joystick", "Buy weapons in the market" };
        for (int i = 0; i < hints.Length; i++) tut.hints[i] = text("Hint_" + (i + 1), tutorial, hints[i]).gameObject;

        music_on_off mute = obj("Music").AddComponent<music_on_off>();
        mute.Mon = sprite("music_on");
        mute.Moff = sprite("music_off");
        mute.sound_s = image("Music_icon");
        // The music icon starts on the "on" sprite.
        mute.sound_s.sprite = mute.Mon;

        UI_Animations deco = image("Planet").gameObject.AddComponent<UI_Animations>();
        deco.rotate_animation = true;
        deco.rotate_speed = 30;
    }

    static void build_game()
    {
        player_data pd = obj("Player_data").AddComponent<player_data>();
        console_script console = obj("Battle_console").AddComponent<console_script>();
        // The console writes into a Text on its own object.
        console.debug_console = console.gameObject.AddComponent<Text>();

        GameManager gm = obj("GameManager").AddComponent<GameManager>();
        gm.player_prefab = player_prefab;
        gm.explosion = explosion_prefab;
        gm.PD = pd;
        gm.console = console;
        gm.names = new[] { "", "Vega", "Orion", "Lyra", "Draco" };

        GameObject bar = obj("Weapon_bar");
        guns_script gs = bar.AddComponent<guns_script>();
        gs.PD = pd;
        gs.weapon1 = image("Mine", bar);
        gs.weapon2 = image("Magnetic_mine", bar);
        gs.weapon3 = image("Hyperspace", bar);
        gs.weapon4 = image("Cloak", bar);
        gs.weapon5 = image("Missile", bar);
        gs.weapon6 = image("Homing_missile", bar);
        gs.w1_ac = sprite("mine"); gs.w1_dis = sprite("mine_off");
        gs.w2_ac = sprite("magnetic_mine"); gs.w2_dis = sprite("magnetic_mine_off");
        gs.w3_ac = sprite("hyperspace"); gs.w3_dis = sprite("hyperspace_off");
        gs.w4_ac = sprite("cloak"); gs.w4_dis = sprite("cloak_off");
        gs.w5_ac = sprite("missile"); gs.w5_dis = sprite("missile_off");
        gs.w6_ac = sprite("homing_missile"); gs.w6_dis = sprite("homing_missile_off");
        gs.w1_cool = image("Mine_cooling", bar).gameObject;
        gs.w2_cool = image("Magnetic_mine_cooling", bar).gameObject;
        gs.w3_cool = image("Hyperspace_cooling", bar).gameObject;
        gs.w4_cool = image("Cloak_cooling", bar).gameObject;
        gs.w5_cool = image("Missile_cooling", bar).gameObject;
        gs.w6_cool = image("Homing_missile_cooling", bar).gameObject;
        gs.mines_n = text("Mines_count", bar);
        gs.mmine_n = text("Magnetic_mines_count", bar);
        gs.missile_n = text("Missiles_count", bar);
        gs.hmissile_n = text("Homing_missiles_count", bar);

        // The four spawn points are the corners at ±15.
        Vector3[] spawn_points = { new Vector3(-15, 15, 0), new Vector3(15, 15, 0), new Vector3(-15, -15, 0), new Vector3(15, -15, 0) };
        // n runs from 1, so spawner_num is 1 to 4 and bot ids are 101 to 104.
        for (int n = 1; n <= spawn_points.Length; n++)
        {
            GameObject spawner = obj("Spawner_" + n);
            spawner.transform.position = spawn_points[n - 1];
            Spawner_S sp = spawner.AddComponent<Spawner_S>();
            sp.spawner_num = n;
            sp.Start_with_AI = true;
            sp.GM = gm;
            // Each bot starts on its spawner's point, and the two are linked both ways: the bot's
            // SS points to the spawner and the spawner's My_Bot points to the bot.
            Player_script bot = ship("Bot_" + n, true, spawn_points[n - 1]);
            bot.player_id = 100 + n;
            bot.SS = sp;
            sp.My_Bot = bot.gameObject;
        }

        // This is the size 2 prefab from the chain. The three large asteroids below are placed
        // straight into the scene, not registered, and each points to it.
        GameObject medium = large_asteroid.GetComponent<astroid_script>().astroid;
        foreach (Vector3 at in new[] { new Vector3(0, 35, 0), new Vector3(-35, -5, 0), new Vector3(35, -5, 0) }) asteroid(3, medium, at);

        // The arena edges lie beyond the +-70 that hyperspace reaches.
        for (int e = 0; e < 4; e++)
        {
            GameObject edge = obj("Edge_" + e);
            // e = 0 and 1 are the top and bottom edges at y = ±80, and e = 2 and 3 are the right
            // and left edges at x = ±80.
            edge.transform.position = e < 2 ? new Vector3(0, e == 0 ? 80 : -80, 0) : new Vector3(e == 2 ? 80 : -80, 0, 0);
            // Each edge is 162 long, spanning -81 to 81. That reaches past the ±79 to 81 thickness
            // of the crossing edges, so the corners are closed.
            edge.AddComponent<BoxCollider2D>().size = e < 2 ? new Vector2(162, 2) : new Vector2(2, 162);
            edge.AddComponent<outbounds>();
        }
    }
}
