/*
 * Slides the customer sprite in from the lower left to the spot where it was placed, and out to
 * the lower right. Enter and Leave only set targets. Update steps toward the target each frame and
 * raises the flag IsInEndPosition reports once the sprite is within 0.1 units.
 */
using UnityEngine;

public class Customer : MonoBehaviour
{
    /// <summary>
    /// Offset of the off-stage points from the centre; its absolute values are also the per-axis
    /// speeds, 5 and 1 units per second.
    /// </summary>
    Vector2 offSetPosition = new Vector2(5, -1);

    Vector2 currentPosition;
    Vector2 goToPosition;
    Vector2 centerPosition;

    SpriteRenderer SpriteRenderer;

    bool endPos;
    // Start is called before the first frame update
    void Start()
    {
        SpriteRenderer = GetComponent<SpriteRenderer>();
        centerPosition = new Vector2(transform.position.x, transform.position.y);
        // Moves the sprite off-stage to centre minus 5 in x and minus 1 in y, already at its goal,
        // so the first Update sets the end flag.
        transform.position = new Vector3(centerPosition.x - offSetPosition.x, centerPosition.y + offSetPosition.y, transform.position.z);
        currentPosition = new Vector2(transform.position.x, transform.position.y);
        goToPosition = new Vector2(transform.position.x, transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.A)){
            Enter();
        }
        if(Input.GetKeyDown(KeyCode.D)){
            Leave();
        }
        if(Vector2.Distance(currentPosition, goToPosition) > 0.1f){
            int x = currentPosition.x > goToPosition.x ? -1 : 1;
            int y = currentPosition.y > goToPosition.y ? -1 : 1;
            currentPosition = new Vector2(currentPosition.x + (x * Time.deltaTime * Mathf.Abs(offSetPosition.x)), currentPosition.y + (y * Time.deltaTime * Mathf.Abs(offSetPosition.y)));
            // The shade is the distance from centre minus 0.1, clamped to 0..1: 0.6 away gives mid
            // grey, and 1.1 or more gives black.
            SpriteRenderer.color = Color.Lerp(Color.white, Color.black, Mathf.Max(0,Mathf.Min(1,Vector2.Distance(currentPosition, centerPosition)-0.1f)));
        }else{
            endPos = true;
        }
        transform.position = new Vector3(currentPosition.x, currentPosition.y, transform.position.z);

    }

    public void Enter(){
        endPos = false;
        currentPosition = new Vector2(centerPosition.x - offSetPosition.x, centerPosition.y + offSetPosition.y);
        goToPosition = new Vector2(centerPosition.x, centerPosition.y);
    }

    public void Leave(){
        endPos = false;
        goToPosition = new Vector2(centerPosition.x + offSetPosition.x, centerPosition.y + offSetPosition.y);
    }

    public bool IsInEndPosition(){
        return endPos;

    }
}
