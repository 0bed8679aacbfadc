/*
 * A single manager that survives scene loads and holds the run's state. That state is the day
 * number and savings, plus the current day's item and incidence counters read by the bill screen.
 * StartGame zeroes the run, and StartDay advances the day and clears every per-day counter.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalGameManager : MonoBehaviour
{
    public static GlobalGameManager Instance { get; private set; }

    public int Day;
    public int Savings;

    //Variable de datos relacionados con el día actual
    public int CurrentDayGivenObject;
    public int CurrentDayGetObject;
    public List<string> CurrentDayIncidences;

    //Varibales estadísticas para la factura de fin de día
    public int HaveThatItemIncidence;
    public int IlegalItemGivenIncidence;
    public int WrongItemIncidence;
    public int IItemMissplacedIncidence;

    private void Awake()
    {
        // The first instance is kept across scene loads. Any later copy logs a warning and
        // destroys its whole GameObject.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Debug.LogWarning("More than one instance of GlobalGameManager found");
            Destroy(gameObject);
        }
    }

    public void StartGame()
    {
        Day = 0;
        Savings = 0;
    }

    public void StartDay()
    {
        // Day is 0 after StartGame, so the first StartDay gives day 1.
        Day++;
        CurrentDayGivenObject = 0;
        CurrentDayGetObject = 0;
        CurrentDayIncidences = new List<string>();
        HaveThatItemIncidence = 0;
        IlegalItemGivenIncidence = 0;
        WrongItemIncidence = 0;
        IItemMissplacedIncidence = 0;
    }

    private void Start()
    {
        StartGame();
    }
}
