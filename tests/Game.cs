using System;
using System.IO;
using com.soltaren.spaceships;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the host joins it: its scenes, frames and typed commands, with the log captured.
static class Game
{
    public static StringWriter log;

    public static void start(bool fresh_save = true, bool to_menu = true)
    {
        if (fresh_save) PlayerPrefs.DeleteAll();
        Console.SetOut(log = new StringWriter());
        Host.start();
        if (to_menu) run("wait 4");
    }

    public static void until_menu()
    {
        while (UnityEngine.Object.FindObjectsOfType<lobby_script>().Length == 0) run("wait 0.03");
    }

    public static void run(params string[] commands)
    {
        foreach (string c in commands) Host.command(c);
    }

    public static void match()
    {
        start();
        run("press lobby_script play_btn", "wait 0.2");
    }

    // Moves the local ship more than 30 from every bot, where the bots pause, so stray hits can't reach it.
    public static void park() => ship.transform.position = new Vector3(0, -60, 0);

    public static T script<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>()[0];
    public static Player_script ship => Player_script.LocalPlayerInstance.GetComponent<Player_script>();
    public static int count(string name) => Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == name).Length;

    public static GameObject fire(string prefab, Vector3 at, int dmg, bool ai)
    {
        GameObject shot = PhotonNetwork.Instantiate(prefab, at, Quaternion.identity, 0);
        shot.GetComponent<Laser>().dmg = dmg;
        shot.GetComponent<Laser>().AI = ai;
        return shot;
    }
}
