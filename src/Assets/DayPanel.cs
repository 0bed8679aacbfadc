/*
 * Shows a "Day N" label for two seconds, then fades its sprite and text out together and removes
 * the component.
 */
using TMPro;
using UnityEngine;

public class DayPanel : MonoBehaviour
{
    private float time;
    public TextMeshProUGUI text;
    private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        time = 2f;
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void SetDay(int day)
    {
        text.text = "Day " + day;
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0)
        {
            // Alpha drops by ten per second, so a fully opaque panel disappears in about 0.1
            // seconds once the two-second timer runs out.
            spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, spriteRenderer.color.a - Time.deltaTime * 10);
            text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - Time.deltaTime * 10);
        }
        if (spriteRenderer.color.a <= 0)
        {
            // Destroy(this) removes only this component, so the invisible sprite and text remain
            // in the scene.
            Destroy(this);
        }
    }
}
