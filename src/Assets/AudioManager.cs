/*
 * Plays the game's sound effects through two AudioSource components on the same object. The
 * printer clip goes to its own source and every other clip goes to the shared one. Each public
 * method picks one clip, assigns it to a source and starts playback. Because the shared source
 * holds one clip at a time, a new effect on it cuts off the one already playing.
 */
using UnityEngine;


public class AudioManager : MonoBehaviour
{
    private AudioSource audioSource;
    private AudioSource printerSource;
    public AudioClip[] customerVoice;
    public AudioClip button;
    public AudioClip player;
    public AudioClip airpor;
    public AudioClip takeitem;
    public AudioClip paper;
    public AudioClip printer;
    public AudioClip gameover;
    public AudioClip win;
    public AudioClip next;
    AudioClip shootClip;

    void Start()
    {
        var t = new System.Collections.Generic.List<AudioSource>();
        GetComponents(t);
        // The object needs at least two AudioSource components. The first in component order is
        // the shared source, and the second is reserved for the printer so it can sound alongside
        // other effects.
        audioSource = t[0];
        printerSource = t[1];
    }


    public void CustomerTalk()
    {
        // The integer Range excludes its upper bound, so with 3 clips i is 0, 1 or 2.
        // customerVoice must hold at least one clip, or the index read fails.
        int i = UnityEngine.Random.Range(0, customerVoice.Length);
        shootClip = customerVoice[i];
        audioSource.clip = shootClip;
        audioSource.Play();
    }
    public void ButtonSound()
    {
        shootClip = button;
        audioSource.clip = shootClip;
        audioSource.Play();
    }

    public void Player()
    {
        shootClip = player;
        audioSource.clip = shootClip;
        audioSource.Play();
    }
    public void Airpor()
    {
        shootClip = airpor;
        audioSource.clip = shootClip;
        audioSource.Play();
    }
    public void Takeitem()
    {
        shootClip = takeitem;
        audioSource.clip = shootClip;
        audioSource.Play();
    }
    public void Paper()
    {
        shootClip = paper;
        audioSource.clip = shootClip;
        audioSource.Play();
    }
    public void Printer()
    {
        shootClip = printer;
        // This uses the second source, so the printer keeps playing when another effect starts on
        // the first.
        printerSource.clip = shootClip;
        printerSource.Play();
    }
    public void GameOver()
    {
        shootClip = gameover;
        audioSource.clip = shootClip;
        audioSource.Play();
    }
    public void Win()
    {
        shootClip = win;
        audioSource.clip = shootClip;
        audioSource.Play();
    }
    public void Next()
    {
        shootClip = next;
        audioSource.clip = shootClip;
        audioSource.Play();
    }
}
