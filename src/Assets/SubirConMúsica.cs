/*
 * Makes a UI element start 1080 units below its place and step upward each time audio playback
 * passes a 1.2 second mark. Each step raises the target by 1080/numeroDeSubidas, and moveTo glides
 * the element toward that target every frame.
 */
using UnityEngine;

public class SubirConMúsica : MonoBehaviour
{
    private RectTransform myRectTransform;
    public float timeSong = 1f;
    public float diferenciaPriv;
    public int numeroDeSubidas = 8;
    public float diferencia = 0.1f;
    public float currentPositionY;
    public bool startMove;
    private AudioSource audioSource;
    public bool audioTrigger;
    float elapsed =0;

    // Start is called before the first frame update
    void Start()
    {
        myRectTransform = GetComponent<RectTransform>();
        myRectTransform.localPosition = new Vector3(myRectTransform.localPosition.x, -1080, myRectTransform.localPosition.z);
        audioSource = GetComponent<AudioSource>();
        audioSource.enabled = true;
        currentPositionY = transform.localPosition.y;
        // Start sets the first target, -945 with the defaults. Setting audioTrigger to true stops
        // the window at time 0 from adding a second step.
        MoveUp();
        startMove = false;
        audioTrigger = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Matches the first 0.1 s of each 1.2 s period. audioTrigger makes sure only one step
        // happens per window.
        if (audioSource.time % 1.2 >= 0 && audioSource.time % 1.2 < 0.1)
        {
            if (!audioTrigger)
            {
                audioTrigger = true;
                MoveUp();
            }
        }
        else
        {
            audioTrigger = false;
        }

        if (startMove)
        {
            moveTo(currentPositionY);
        }
    }

    void MoveUp()
    {
        // With 8 steps of 135 from -1080, the seventh target is -135 and the eighth is 0, after
        // which no more steps are taken.
        if (currentPositionY < -50f)
        {
            startMove = true;
            currentPositionY += 1080f / numeroDeSubidas;

        }
    }

    void moveTo(float i)
    {
        myRectTransform.localPosition = new Vector3(myRectTransform.localPosition.x, myRectTransform.localPosition.y + (i - myRectTransform.localPosition.y) * Time.deltaTime * 20 , myRectTransform.localPosition.z); 
    }
}
