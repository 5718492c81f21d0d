using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the start's scenes on the engine stand-in and plays them as the player would.
static class World
{
    static World()
    {
        Scenes.register();
    }

    // A fresh scene with nothing saved but what prefs writes.
    internal static void load(string scene, Action prefs = null)
    {
        PlayerPrefs.DeleteAll();
        prefs?.Invoke();
        Time.timeScale = 1;
        SceneManager.load(scene);
    }

    internal static void wait(float seconds) => Program.run("wait " + seconds.ToString(CultureInfo.InvariantCulture));

    internal static bool until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 50 && !done(); i++) Engine.frame();
        return done();
    }

    internal static void key(string key)
    {
        Program.run("key " + key);
        Engine.frame();
    }

    internal static T get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    internal static string text(string name) => get<Text>(name).text;

    internal static bool shown(string name) => GameObject.Find(name) != null;

    internal static int count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    internal static GameManager gm => get<GameManager>("_GameManager");
    internal static Player player => get<Player>("Player");
    internal static Generation generation => get<Generation>("_Generator");

    // The Game scene on a plain track of three lanes, with nothing on it, where the run is started.
    internal static void run(Action prefs = null, int length = 60)
    {
        load("Game", prefs);
        foreach (var l in gm.levels) l.Items = l.Teleportation = l.Obstacles = l.Enemies = l.Hazards = l.thinIce = l.moving = l.wiggle = false;
        generation.Lanes = generation.SkyObjects = false;
        generation.irregularityY = 1;
        generation.lanes[0].GetComponent<Destroy>().TimeDestroyDuration = 100;
        for (int z = -3; z < length; z++)
            for (int i = 0; i < 3; i++) generation.GetComponent<Platform>().Instantiate(0, i, z);
        wait(0.1f);
        Program.click("Start");
    }

    // A piece of the generator's, placed by hand.
    internal static GameObject place(GameObject prefab, float x, float y, float z) =>
        UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);

    internal static GameObject item(string tag, float z, float x = 0) =>
        place(generation.items.First(i => i.tag == tag), x, 0.35f, z);
}
