using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Builds the end-of-day bill from the counters in GlobalGameManager. It fills one label per line
/// item, then computes the day's total and the resulting savings. ContinueButton stores the new
/// savings and loads the Game scene only when the balance is not negative; otherwise it loads
/// GameOver and leaves Savings unchanged.
/// </summary>
public class Factura : MonoBehaviour
{
    public TextMeshProUGUI day;
    public TextMeshProUGUI givenObj;
    public TextMeshProUGUI takenObj;
    public TextMeshProUGUI haveThatItem;
    public TextMeshProUGUI iItemGiven;
    public TextMeshProUGUI wrongItem;
    public TextMeshProUGUI iItemMissplaced;
    public TextMeshProUGUI lifeExpenses;
    public TextMeshProUGUI total;
    public TextMeshProUGUI savings;


    /// <summary>
    /// These are unit values per item: +10 for each object given and +2 for each object received,
    /// -20 for each incidence, and a fixed -50 living cost per day.
    /// </summary>
    public int objetoDadoValor = 10;
    public int objetoRecibidoValor = 2;
    public int incidenceValor = -20;
    public int lifeExpensesValor = -50;
    int savingsPriv;
    private void Start()
    {
        //Dia
        day.text = "Day " + GlobalGameManager.Instance.Day;


        //Objetos dados por el cliente al arquero
        if (GlobalGameManager.Instance.CurrentDayGivenObject > 0)
        {
            // This label shows the count and the unit price, for example "3x10$", not their
            // product.
            givenObj.text = GlobalGameManager.Instance.CurrentDayGivenObject + "x"+ objetoDadoValor+"$";
        }
        else
        {
            givenObj.text = "0$";
        }

        //Objetos recibidos del arquero por el cliente
        if (GlobalGameManager.Instance.CurrentDayGetObject > 0)
        {
            takenObj.text = GlobalGameManager.Instance.CurrentDayGetObject + "x"+ objetoRecibidoValor+"$";
        }
        else
        {
            takenObj.text = "0$";
        }

        //Incidencias
        int[] list = new int[4] { GlobalGameManager.Instance.HaveThatItemIncidence, GlobalGameManager.Instance.IlegalItemGivenIncidence, GlobalGameManager.Instance.WrongItemIncidence, GlobalGameManager.Instance.IItemMissplacedIncidence};
        if (list[0] > 0)
        {
            // The incidence labels show the product instead, so 2 incidences at -20 display
            // "-40$".
            haveThatItem.text = list[0] * incidenceValor + "$";
        }
        else
        {
            haveThatItem.text = "0$";
        }

        if (list[1] > 0)
        {
            iItemGiven.text = list[1] * incidenceValor + "$";
        }
        else
        {
            iItemGiven.text = "0$";
        }

        if (list[2] > 0)
        {
            wrongItem.text = list[2] * incidenceValor + "$";
        }
        else
        {
            wrongItem.text = "0$";
        }

        if (list[3] > 0)
        {
            iItemMissplaced.text = list[3] * incidenceValor + "$";
        }
        else
        {
            iItemMissplaced.text = "0$";
        }

        //Gastos de vida
        lifeExpenses.text = lifeExpensesValor + "$";

        //Total
        var totalInt = GlobalGameManager.Instance.CurrentDayGivenObject* objetoDadoValor + GlobalGameManager.Instance.CurrentDayGetObject * objetoRecibidoValor + GlobalGameManager.Instance.CurrentDayIncidences.Count * incidenceValor +  lifeExpensesValor;
        if (totalInt >= 0)
        {
            // The colours of the given-objects and living-expense labels double as the positive
            // and negative colours.
            total.color = givenObj.color;
            total.text = "+"+totalInt + "$";
        }
        else
        {
            total.color = lifeExpenses.color;
            total.text = totalInt + "$";
        }
        // This is the balance after today. It is only written back to GlobalGameManager when the
        // player continues.
        savingsPriv = GlobalGameManager.Instance.Savings + totalInt;
        if (savingsPriv >= 0)
        {
            savings.color = givenObj.color;
        }
        else
        {
            savings.color = lifeExpenses.color;
        }
        savings.text = savingsPriv +"$";
    }

    public void ContinueButton()
    {
        // A balance of exactly zero still counts as surviving the day.
        if (savingsPriv >= 0)
        {
            GlobalGameManager.Instance.Savings = savingsPriv;
            SceneManager.LoadScene("Game");
        }
        else
        {
            SceneManager.LoadScene("GameOver");
        }
    }
}
