/*
 * A click swaps to the pressed sprite and makes IsEnd true. About one second later Update restores
 * the normal sprite and clears the flag, whenever the mouse is released.
 */
using UnityEngine;

public class NextButton : MonoBehaviour
{
    public Sprite Sprite1;
    public Sprite Sprite2;

    private SpriteRenderer spriteRenderer;

    private bool end;

    float pushed;
    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        pushed = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        // A zero timer means idle. Any positive value counts up by frame time.
        if (pushed > 0f)
        {
            pushed += Time.deltaTime;
        }
        if (pushed > 1f)
        {
            pushed = 0f;
            spriteRenderer.sprite = Sprite1;
            end = false;
        }
    }

    void OnMouseDown()
    {
        spriteRenderer.sprite = Sprite2;
        // The small positive value arms the timer, and Update resets the button once it passes 1.
        pushed = 0.01f;
        end = true;
    }
    void OnMouseUp()
    {
       
    }

    public bool IsEnd()
    {
        return end;
    }
}
