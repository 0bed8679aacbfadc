/*
 * A press-style button: while the mouse is held on its collider it sinks 0.03 units and IsEnd
 * reports true. On release it rises back and reports false.
 */
using UnityEngine;

public class DontHavItButton : MonoBehaviour
{
    private bool end;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        end = true;
        transform.position = new Vector3(transform.position.x, transform.position.y - 0.03f, transform.position.z);
    }
    void OnMouseUp()
    {
        end = false;
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.03f, transform.position.z);
    }

    public bool IsEnd()
    {
        return end;
    }
}
