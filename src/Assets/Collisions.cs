/*
 * Finds the object at a world point by casting a zero-length ray limited to one named layer.
 */
using UnityEngine;

public abstract class Collisions
{
    public static GameObject CollideLayer(Vector2 position, string layerName)
    {
        int layerMask = LayerMask.GetMask(layerName);
        RaycastHit2D hit = Physics2D.Raycast(position, Vector2.zero, 0f, layerMask);
        return hit.collider?.gameObject;
    }
}
