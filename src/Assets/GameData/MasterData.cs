/*
 * On Awake, picks up the data components of its own GameObject; two go into static fields readable
 * from anywhere.
 */
using UnityEngine;

public class MasterData : MonoBehaviour
{
    public static PropertyData PropertyData;
    public static ObjectData ObjectData;
    public CustomerData CustomerData;

    void Awake()
    {
        PropertyData = GetComponent<PropertyData>();
        ObjectData = GetComponent<ObjectData>();
        CustomerData = GetComponent<CustomerData>();
    }
}
