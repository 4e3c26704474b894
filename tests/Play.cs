using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh launch: an empty scene at time 0, the game's static state as
// declared, no scores reported, and an empty save folder of its own.
public abstract class Play
{
    // The game's and the stand-in's static fields as a launch finds them.
    static readonly (FieldInfo field, object value)[] launch =
        new[] { typeof(GamePlay).Assembly, typeof(ThirdPersonCharacter).Assembly }.SelectMany(a => a.GetTypes())
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.IsGenericTypeDefinition)
            .Select(f => (f, f.GetValue(null))).ToArray();

    protected Play()
    {
        Relaunch();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "wordgame-tests", Guid.NewGuid().ToString());
        Social.best.Clear();
        UnityEngine.Random.InitState(7);
    }

    // A new launch of the game on the same save folder.
    protected static void Relaunch()
    {
        string saves = Application.persistentDataPath;
        Engine.Reset();
        foreach (var (field, value) in launch) field.SetValue(null, value);
        Application.persistentDataPath = saves;
        Scenes.Register();
    }

    // Loads a scene as the game does and runs its first frame.
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    // Loads a story stage of that level and stage, as the menu starts one.
    protected static GamePlay StoryStage(int level = 1, int stage = 1)
    {
        GamePlay.level = level;
        GamePlay.stage = stage;
        Load("Level" + level);
        return Player.GetComponent<GamePlay>();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
    protected static GameObject Player => Find("Player");
    protected static T On<T>(string name) => Find(name).GetComponent<T>();

    // Plays a story stage's word: waits for the reveal, touches its letters in order on the
    // ground, and waits for StageOver.
    protected static GamePlay SpellStoryWord(float height = 0)
    {
        Host.Wait(10);
        var gp = Player.GetComponent<GamePlay>();
        foreach (char c in gp.word) Host.Touch(c + "(Clone)", height);
        Host.Wait(1.1f);
        return gp;
    }
}
