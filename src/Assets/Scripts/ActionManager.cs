/*
 * Runs one day as a timed queue of actions. After a three-second countdown it fills the queue
 * based on the day number and starts the head action. Each action runs through its own Update and
 * calls NextAction when it is done, which starts the next action after a short delay. The queue is
 * topped up with random customers so it never runs dry. A five-minute clock runs alongside, and
 * when it expires, misplaced illegal objects are recorded as incidences and the "Factura" scene is
 * loaded.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ActionManager : MonoBehaviour
{
    public GameObject Customer;

    public WindowSurface WindowSurface;
    

    public CustomerSpeech CustomerSpeech;
    public CustomerSpeech PlayerSpeech;

    List<ActionBase> actionList;

    ActionBase currentAction;

    MasterData masterData;

    /// <summary>
    /// -2 means no start is pending. NextAction sets a positive value, and once that counts down
    /// past zero it is reset to -2 so the next action starts exactly once.
    /// </summary>
    float actionDelay = -2;

    /// <summary>
    /// Seconds left before startGame runs. It is set to -2 afterwards so the start fires only once.
    /// </summary>
    float startCount;

    public GameObject IncidencePrefab;

    public NextButton NextButton;

    public DontHavItButton DontHavItButton;

    public ObjectParent ObjectParent;

    public AudioManager AudioManager;

    public TextMeshProUGUI Clock;

    System.DateTime endDatetime;

    bool startAll;

    public GameObject DayPanelPrefab;
    // Start is called before the first frame update
    void Start()
    {
        masterData = GetComponent<MasterData>();
        startCount = 3;

        GlobalGameManager.Instance.StartDay();
        Instantiate(DayPanelPrefab).GetComponent<DayPanel>().SetDay(GlobalGameManager.Instance.Day);
     
    }

    void startGame(){
        startAll = true;
        Debug.Log("START");
        endDatetime = System.DateTime.Now.AddMinutes(5);
        actionList = new List<ActionBase>();
        // Days 1 and 2 place two special customers between random drop customers (specials 0 and 2
        // on day 1, 1 and 3 on day 2). Later days use three random drop customers.
        if(GlobalGameManager.Instance.Day == 1){
            actionList = new List<ActionBase>(){
                new CustomerEnterAction(){customerModel = masterData.CustomerData.CreateRandomDropCustomer()},
                new CustomerEnterAction(){customerModel = masterData.CustomerData.GetSpecial()[0]},
                new CustomerEnterAction(){customerModel = masterData.CustomerData.CreateRandomDropCustomer()},
                new CustomerEnterAction(){customerModel = masterData.CustomerData.GetSpecial()[2]},
            };
        }else if(GlobalGameManager.Instance.Day == 2){
            actionList = new List<ActionBase>(){
                new CustomerEnterAction(){customerModel = masterData.CustomerData.CreateRandomDropCustomer()},
                new CustomerEnterAction(){customerModel = masterData.CustomerData.GetSpecial()[1]},
                new CustomerEnterAction(){customerModel = masterData.CustomerData.CreateRandomDropCustomer()},
                new CustomerEnterAction(){customerModel = masterData.CustomerData.GetSpecial()[3]},
            };
        }else{
            actionList = new List<ActionBase>(){
                new CustomerEnterAction(){customerModel = masterData.CustomerData.CreateRandomDropCustomer()},
                new CustomerEnterAction(){customerModel = masterData.CustomerData.CreateRandomDropCustomer()},
                new CustomerEnterAction(){customerModel = masterData.CustomerData.CreateRandomDropCustomer()},
            };
        }
        NextAction();
    }

    // Update is called once per frame
    void Update()
    {
        if(startCount > 0){
            startCount -= Time.deltaTime;
        }else if(startCount > -1){
            startCount = -2;
            startGame();
        }

        // While a start is pending, the current action is not updated. The 0.01 set by NextAction
        // runs out on the next frame, and the action starts on a following frame.
        if(actionDelay > 0){
            actionDelay -= Time.deltaTime;
        }else if(actionDelay > -1){
            actionDelay = -2;
            nextActionStart();
        }else if(currentAction != null){
            
            currentAction.Update(Time.deltaTime);


        }

        if(startAll){
            var remainTime = endDatetime - System.DateTime.Now;
            // Formats the time as "0M:SS", so 4 minutes 7 seconds shows "04:07".
            Clock.text = "0"+remainTime.Minutes+":"+(remainTime.Seconds < 10 ? "0" : "")+remainTime.Seconds;
            // Both parts reach zero once less than one second remains, so the day ends just before
            // the five minutes are fully up.
            if(remainTime.Minutes <= 0 && remainTime.Seconds <= 0){
                Debug.Log("End Day");

                // Takes every object with at least one illegal property. Each one not on an
                // illegal shelf adds one misplacement and a named incidence line.
                foreach (var x in ObjectParent.Childs.FindAll(x => x.ObjectModel.PropertyList.FirstOrDefault(prop => prop.Ilegal) != null).Distinct())
                {
                    if(!x.GetCurrentShelf().IlegalShelf){
                        GlobalGameManager.Instance.IItemMissplacedIncidence++;
                        GlobalGameManager.Instance.CurrentDayIncidences.Add("Illegal object outside the illegal shelf, "+x.ObjectModel.Name);
                    }
                }
                

                SceneManager.LoadScene("Factura");
            }
        }
    }

    /// <summary>
    /// Position 0 makes the inserted action the next one to start.
    /// </summary>
    public void AddAction(ActionBase action, int position){
        actionList.Insert(position, action);
    }

    public void AddAction(ActionBase action){
        actionList.Add(action);
    }

    public void AddActionList(List<ActionBase> actionList){
        this.actionList.AddRange(actionList);
    }

    public void AddActionList(List<ActionBase> actionList, int position){
        this.actionList.InsertRange(position, actionList);
    }

    public void NextAction(){
        actionDelay = 0.01f;
        
    }

    void nextActionStart(){
        // The queue must not be empty here. The top-up below leaves at least one action queued
        // after every start.
        currentAction = actionList[0];
        actionList.RemoveAt(0);
        currentAction.setSettings(this);
        currentAction.StartAction();
        Debug.Log("Next action...");
        string al = "";
        foreach (var x in actionList)
        {
            al += x.GetType().Name+"\n";
        }
        Debug.Log("-------------------\n"+al+"-------------------\nCurrent action: "+currentAction.GetType().Name+"\n-------------------\n");
     
        // Random.Range(0,10) on ints returns 0 to 9, so 6 to 9 (four in ten) calls
        // CreateRandomGetCustomer and 0 to 5 calls CreateRandomDropCustomer.
        if(actionList.Count < 2){
            actionList.Add(new CustomerEnterAction(){customerModel = Random.Range(0,10) > 5 ? masterData.CustomerData.CreateRandomGetCustomer() : masterData.CustomerData.CreateRandomDropCustomer()});
        }
    }

    public void CreateIncidence(string text){
        Instantiate(IncidencePrefab).GetComponent<Incidence>().StartIncidence(text);
        this.AudioManager.Printer();
    }

    public void DebugLog(string str){
        Debug.Log(str);
    }

}
