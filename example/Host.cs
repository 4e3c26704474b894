// The host's part for the game's scripts: the player's actions, each followed by a frame, and the
// screen as text. Program reads the actions from standard input; the tests call them directly.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    // Clicks an active button or toggle by name; one that is not interactable takes no click.
    public static bool Click(string name)
    {
        var go = Find(name);
        var toggle = go.GetComponent<Toggle>();
        var button = go.GetComponent<Button>();
        bool taken = toggle != null ? toggle.interactable : button != null && button.interactable;
        if (toggle != null && taken) toggle.isOn = !toggle.isOn;
        if (toggle == null && taken) button.onClick.Invoke();
        Engine.Step();
        return taken;
    }

    // The Player, standing at that height, touches the object: both get the physics message. A
    // letter pickup may be named by its letter alone.
    public static void Touch(string name, float height = 0)
    {
        var target = GameObject.Find(name) ?? Find(name + "(Clone)");
        var player = Find("Player");
        player.transform.position = new Vector3(target.transform.position.x, height, target.transform.position.z);
        var other = target.GetComponent<Collider>();
        var own = player.GetComponent<Collider>();
        if (other.isTrigger)
        {
            player.SendMessage("OnTriggerEnter", other);
            target.SendMessage("OnTriggerEnter", own);
        }
        else
        {
            player.SendMessage("OnCollisionEnter", new Collision(other));
            target.SendMessage("OnCollisionEnter", new Collision(own));
        }
        Engine.Step();
    }

    public static void Key(KeyCode key, float seconds)
    {
        Engine.Hold(key);
        Engine.Run(seconds);
        Engine.Release(key);
    }

    // An animation event on the Player.
    public static void Event(string method)
    {
        Find("Player").SendMessage(method);
        Engine.Step();
    }

    public static void Wait(float seconds) => Engine.Run(seconds);

    public static void Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Number(int i) => w.Length > i ? float.Parse(w[i], CultureInfo.InvariantCulture) : 0;
        switch (w[0])
        {
            case "click": Click(w[1]); break;
            case "touch": Touch(w[1], Number(2)); break;
            case "key": Key(Enum.Parse<KeyCode>(w[1]), Number(2)); break;
            case "event": Event(w[1]); break;
            case "wait": Wait(Number(1)); break;
            default: throw new ArgumentException("unknown action: " + w[0]);
        }
    }

    // The active scene, the texts on screen and the letter pickups lying about.
    public static string Screen()
    {
        var texts = UnityEngine.Object.FindObjectsOfType(typeof(Text)).Cast<Text>()
            .Where(t => t.alpha > 0 && t.text != "").Select(t => t.text.Replace("\n", " "));
        var letters = GameObject.FindGameObjectsWithTag("Letters").Select(l => l.name.Replace("(Clone)", ""));
        return "[" + SceneManager.GetActiveScene().name + "] " + string.Join(" | ", texts)
            + (letters.Any() ? "\n  letters: " + string.Join(" ", letters) : "");
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("nothing active is named " + name);
}
