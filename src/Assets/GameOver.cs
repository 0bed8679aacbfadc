/*
 * Reveals the game-over screen one step at a time in time with the attached AudioSource. Start
 * shows the icon at once. After that, each time the playback position crosses a multiple of 1.2
 * seconds, the next step appears: the letters of GAME, then OVER, then the button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    private RectTransform myRectTransform;
    int cont;
    private AudioSource audioSource;
    public bool audioTrigger;
    public float timeSong = 1f;
    public GameObject icono;
    public TextMeshProUGUI game;
    public TextMeshProUGUI over;
    public GameObject boton;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.enabled = true;
        audioTrigger = true;
        icono.SetActive(false);
        game.text = "";
        over.text = "";
        boton.SetActive(false);
        Appear();
    }

    // Update is called once per frame
    void Update()
    {
        // The window from 0 to 0.1 seconds after each 1.2-second multiple marks a beat.
        // audioTrigger lets Appear fire once per window and is cleared outside it. Start sets it
        // true so the beat at time 0 does not repeat the icon step.
        if (audioSource.time % 1.2 >= 0 && audioSource.time % 1.2 < 0.1)
        {
            if (!audioTrigger)
            {
                audioTrigger = true;
                Appear();
            }
        }
        else
        {
            audioTrigger = false;
        }

    }

    void Appear()
    {
        switch (cont)
        {
            case 0:
                icono.SetActive(true);
                break;
            case 1:
                game.text = "G";
                break;
            case 2:
                game.text = "GA";
                break;
            case 3:
                game.text = "GAM";
                break;
            case 4:
                game.text = "GAME";
                break;
            case 5:
                over.text = "O";
                break;
            case 6:
                over.text = "OV";
                break;
            case 7:
                over.text = "OVE";
                break;
            case 8:
                over.text = "OVER";
                break;
            case 9:
                boton.SetActive(true);
                break;


        }
        // cont keeps rising past 9, and later calls match no case and change nothing.
        cont++;
    }
}
