/*
 * Draggable item that moves with the mouse. When released, it joins the shelf found under its
 * shadow; if there is none, it eases back toward where the drag began. The parent's Childs list
 * sets the stacking order: the item inserts itself at index 0 on start and on every press, and
 * Update turns its list index into a z depth each frame. Shelf membership is tracked both here and
 * through the shelf's AddObject and RemoveObject.
 */
using UnityEngine;

public class Object : MonoBehaviour
{
    private ObjectModel _objectModel;

    public ObjectModel ObjectModel
    {
        get { return _objectModel; }
        set
        {
            _objectModel = value;
            Sprite.GetComponent<SpriteRenderer>().sprite = _objectModel.Image;
        }
    }

    public GameObject Sprite;
    public GameObject Shadow;
    private float spriteY;

    private bool drag;
    private bool incorrectPosition;

    private Vector3 screenPoint;
    private Vector3 offset;
    private Vector3 originalPosition;

    private Shelf currentShelf;

    private float z;


    // Start is called before the first frame update
    void Start()
    {
        spriteY = 1;
        // Index 0 is the front of the stack, because Update gives it the most negative z.
        transform.parent.gameObject.GetComponent<ObjectParent>().Childs.Insert(0, this);
    }

    private void OnDestroy()
    {
        transform.parent.gameObject.GetComponent<ObjectParent>().Childs.Remove(this);
    }

    void OnMouseDown()
    {
        ObjectParent parentScript = transform.parent.gameObject.GetComponent<ObjectParent>();
        // Moving the item to index 0 brings the clicked item in front of the others.
        parentScript.Childs.Remove(this);
        parentScript.Childs.Insert(0, this);

        originalPosition = gameObject.transform.position;
        // Keeps the offset between the grab point and the cursor, so the item does not jump to
        // centre on the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        drag = true;
        incorrectPosition = false;
    }

    void OnMouseUp()
    {
        drag = false;

        // The drop point is the shadow's position, not the sprite's, because the sprite is raised
        // while dragged.
        var result = Collisions.CollideLayer(Shadow.transform.position, "Shelf");

        if (result == null)
        {
            incorrectPosition = true;
        }
        else
        {
            // The item leaves its previous shelf before joining the new one. Dropping it on the
            // same shelf removes it and adds it back.
            if (currentShelf != null)
            {
                currentShelf.RemoveObject(this);
            }

            Shelf shelf = result.GetComponent<Shelf>();
            currentShelf = shelf;
            shelf.AddObject(this);
        }
    }

    // Update is called once per frame
    void Update()
    {
        ObjectParent parentScript = transform.parent.gameObject.GetComponent<ObjectParent>();

        // With 3 children, index 0 gives z = -0.03 and index 2 gives -0.01.
        z = (-parentScript.Childs.Count + parentScript.Childs.FindIndex(x => x == this)) / 100f;
        transform.position = new Vector3(transform.position.x, transform.position.y, z);

        if (incorrectPosition)
        {
             // Covers a tenth of the remaining x and y distance to originalPosition each frame,
             // and keeps doing so until the next press.
             transform.position = new Vector3(transform.position.x + (originalPosition.x - transform.position.x) / 10, transform.position.y + (originalPosition.y - transform.position.y) / 10, transform.position.z /100);
        }

        if (drag)
        {
            Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            Vector3 finalPosition = Camera.main.ScreenToWorldPoint(mousePos) + offset;
            transform.position = new Vector3(finalPosition.x, finalPosition.y, z);
            // Eases toward 1 while dragged and toward 0 otherwise. For example, from 0 it goes to
            // 0.1, then 0.19.
            spriteY += (1 - spriteY) / 10;
        }
        else
        {
            spriteY += (0 - spriteY) / 10;
        }

        // As spriteY runs from 0 to 1, the sprite's local y goes from 0.2 to 1.0 and the shadow
        // scale from 0 to 0.8.
        float fsize = spriteY * 0.8f;
        Sprite.transform.localPosition = new Vector3(0, fsize + 0.2f, Sprite.transform.localPosition.z);
        Shadow.transform.localScale = new Vector3(fsize, fsize, Shadow.transform.localScale.z);
    }

    public void SetCurrentShelf(Shelf shelf)
    {
        currentShelf = shelf;
    }

    public Shelf GetCurrentShelf()
    {
        return currentShelf;
    }
}
