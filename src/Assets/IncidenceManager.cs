/*
 * When the scene starts, spawns one Incidence card for each text in the current day's incidence
 * list, sets the card's label and scatters it horizontally.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class IncidenceManager : MonoBehaviour
{
    public GameObject IncidencePrefab;
    // Start is called before the first frame update
    void Start()
    {
        StartIncidences(GlobalGameManager.Instance.CurrentDayIncidences);
    }

    public void StartIncidences(List<string> incidences)
    {
        foreach (string i in incidences)
        {
            // The prefab must carry an Incidence component, or the following calls fail on null.
            Incidence script = Instantiate(IncidencePrefab).GetComponent<Incidence>();
            script.StartIncidence(i);
            script.CancelMove();
        }
    }
}
