/*
 * A draggable incidence card. After spawning it rises, pauses and rises again for two seconds,
 * ignoring clicks during that time. After that it follows the mouse while dragged, keeping the
 * grab point under the cursor.
 */
using TMPro;
using UnityEngine;

public class Incidence : MonoBehaviour
{
    private bool starting;
    private float startingStop;
    public TextMeshProUGUI TextObject;
    /// <summary>
    /// depth is static, so every spawned card raises it and the count carries over between scene
    /// loads.
    /// </summary>
    public static int depth;

    public float currentD;

    void Start()
    {
        starting = true;
        startingStop = 0;
        depth++;
        currentD = depth + transform.position.z;
    }


    public void CancelMove()
    {
       
        // The result is a random x from the left screen edge plus 3 up to the right screen edge,
        // because Range stops 3 short of the right edge and the 3 is added back.
        float distanciaMax = 3f + UnityEngine.Random.Range(Camera.main.ScreenToWorldPoint(new Vector2(0f, 0f)).x, Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, 0f)).x - 3f);
        // With currentD at 3 the card gets z of -8.03, further negative than a card with a smaller
        // currentD.
        transform.position = new Vector3(distanciaMax, transform.position.y, -8f - currentD / 100);
    }

    private Vector3 screenPoint;
    private Vector3 offset;


    // Update is called once per frame
    void Update()
    {
        if (starting)
        {
            // The card rises at 2 units per second until 0.8 s, holds still until 1.4 s, then
            // rises again until 2 s, a total of 2.8 units. During this time z is forced to
            // currentD every frame.
            if (startingStop <= 0.8 || startingStop > 1.4)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + Time.deltaTime * 2, currentD);
            }

            startingStop += Time.deltaTime;
            if (startingStop > 2f)
            {
                starting = false;
            }
        }
    }

    public void StartIncidence(string text)
    {
        TextObject.text = text;
    }

    void OnMouseDown()
    {
        if (starting)
        {
            return;
        }
        // The offset between the card and the cursor is stored so the card does not jump to the
        // cursor when dragging starts.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        if (starting)
        {
            return;
        }
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 finalPosition = Camera.main.ScreenToWorldPoint(mousePos) + offset;
        transform.position = finalPosition;
    }

}
