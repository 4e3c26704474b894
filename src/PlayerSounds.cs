/*
 * Plays the player's sound effects. SwimSound replaces the clip on this object's own AudioSource
 * and plays it, cutting off whatever that source was playing. The other methods find the object
 * named "Player" on each call and play one-shot clips over its source.
 */
using UnityEngine;

public class PlayerSounds : MonoBehaviour
{
    public AudioClip Swim;
    public AudioClip Win;
    public AudioClip FallSound;
    public AudioClip DeathSound;
    public AudioClip WordSound;

    public void SwimSound()
    {
        GetComponent<AudioSource>().clip = Swim;
        GetComponent<AudioSource>().Play();
    }

    public void WinSound()
    {
        GameObject.Find("Player").GetComponent<AudioSource>().PlayOneShot(Win);
    }

    public void FallingSound()
    {
        GameObject.Find("Player").GetComponent<AudioSource>().PlayOneShot(FallSound);
    }

    public void DyingSound()
    {
        GameObject.Find("Player").GetComponent<AudioSource>().PlayOneShot(DeathSound);
    }

    public void LetterSound()
    {
        // The word clip plays at 0.4 volume scale.
        GameObject.Find("Player").GetComponent<AudioSource>().PlayOneShot(WordSound,0.4f);
    }
}
