using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean state: scene cleared, PlayerPrefs deleted, game status reset. The
/// scenes are the example's, loaded as the example loads them; printed lines are captured.
/// </summary>
public abstract class GameTest : IDisposable {
    readonly StringWriter printed = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest() {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Config.setTitleGame();
        HelpEventHandler.fromScene = "title";
        Engine.loadLevel = level => Scenes.Load(level);
        Console.SetOut(printed);
    }

    public void Dispose() {
        Console.SetOut(console);
    }

    protected string Printed => printed.ToString();

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    protected static int Count(string name) => Engine.scene.Count(g => g.name == name);

    protected static float X(string name) => Find(name).transform.position.x;

    /// <summary>A tap on a button wired to that method, then one frame.</summary>
    protected static void Click(string name, string method, object arg = null) {
        Find(name).SendMessage(method, arg);
        Engine.Step();
    }

    /// <summary>Takes the field enemies, but those named, and the pending boss out of the Main scene.</summary>
    protected static void Quiet(params string[] keep) {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
            if (!keep.Contains(enemy.name))
                UnityEngine.Object.Destroy(enemy);
        EnemyWeaponManager.instance.CancelInvoke();
        Engine.Step();
    }

    protected static GameObject Shoot(GameObject weaponPrefab, Vector3 position) =>
        UnityEngine.Object.Instantiate(weaponPrefab, position, Quaternion.identity);
}
