using Model;
using UnityEngine;
using UnityEngine.UI;

public class DayOfTheWeek : MonoBehaviour
{
    string dayOfTheWeek;
    bool init;

    /// <summary>
    /// The first call sets the text at once. Later calls play the change animation, and ChangeText
    /// then applies the stored value.
    /// </summary>
    public void SetDayOfTheWeek(Week dayOfTheWeek)
    {
        this.dayOfTheWeek = dayOfTheWeek.ToString();

        if (init)
        {
            GetComponent<Animator>().Play("DayOfTheWeek@Change", 0, 0);
        }
        else
        {
            init = true;
            GetComponent<Text>().text = this.dayOfTheWeek;
        }
        
    }

    public void ChangeText()
    {
        GetComponent<Text>().text = dayOfTheWeek;
    }
}
