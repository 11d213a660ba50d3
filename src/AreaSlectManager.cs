using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AreaSlectManager : MonoBehaviour
{
    public List<GameObject> area = new List<GameObject>();

    TapChecker tapChecker = new TapChecker();

    [SerializeField]
    private GameObject tournamentPanel;

    int loadEventId = 1;

    [SerializeField]
    Text text;

    [SerializeField]
    Button nextButton;
    private void Start()
    {
        if (GameObject.Find("FadeCanvas"))
        {
            var fade = GameObject.Find("FadeCanvas").GetComponent<Fade>();
            fade.FadeOut(1f);
        }

    }

    private void Update()
    {
        TapAreaCheck(tapChecker.TapCheck());
    }

    /// <summary>
    /// An empty name means nothing was tapped, so the label and button are left as they are. Every
    /// named area currently maps to event 1.
    /// </summary>
    private void TapAreaCheck(string name)
    {
        switch (name)
        {
            case "斗技场":
                loadEventId = 1;
                break;
            case "城邑":
                loadEventId = 1;
                break;
            case "港町":
                loadEventId = 1;
                break;
            case "池":
                loadEventId = 1;
                break;
            case "山":
                loadEventId = 1;
                break;
            case "森":
                loadEventId = 1;
                break;
            case "":
                return;
        }

        text.text = name;
        nextButton.interactable = true;

    }

    public void NextTap()
    {
        // 999 is the value that opens the tournament panel instead of loading an event.
        if (loadEventId == 999)
        {
            tournamentPanel.SetActive(true);
        }
        else
        {
            EventLoader.Instance.EventLoad(loadEventId);
        }
    }
}
