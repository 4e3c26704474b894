// The start: loads Menu, then reads the player's actions from standard input, one a line, and
// prints the screen after each. End of input ends the run.
//   click NAME           a button or toggle, with the handler its scene binds
//   touch NAME [HEIGHT]  the Player touches that object, standing at that height (0: the ground)
//   key KEY SECONDS      holds a key, such as Escape
//   event METHOD         an animation event on the Player, such as Dead
//   wait SECONDS         lets the game run
using System;
using System.Reflection;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        Host.Wait(0.1f);
        Console.WriteLine(Host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "" || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { Host.Do(line); }
            catch (Exception e) { Console.WriteLine("! " + ((e as TargetInvocationException)?.InnerException ?? e).Message); }
            Console.WriteLine(Host.Screen());
        }
    }
}
