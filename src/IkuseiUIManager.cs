using System.Collections.Generic;
using System.Linq;
using Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 育成画面のUIをまとめて持つ
/// </summary>
public class IkuseiUIManager : MonoBehaviour
{
    private static IkuseiUIManager instance;

    public static IkuseiUIManager Instance
    {
        get
        {
            return instance;
        }
    }

    //パネル
    public GameObject ShopPanal;
    public GameObject TrainingSubPanal;
    public GameObject StatusPanal;
    public GameObject ItemPanal;
    public GameObject TournamentPanal;
    public GameObject PlayerStatusPanel;

    //ビュー
    public TrainingPanelView TrainingPanelView;
    public MonsterBoxView MonsterBoxView;
    public TaisenPanelView TaisenPanelView;

    //大会
    public Button JoinButton;
    public Text MoneyText;
    public Text TournamentDescriptionText;
    public Text TournamentMoneyText;
    public GameObject TournamentContent;
    public GameObject TournamentPrefab;
    public Sprite[] RankImage;
    public Color NormalColor = Color.white;
    public Color SelectColor = new Color(1f, 0.9f, 0.5f);

    //体力バー
    public Slider HpVer;

    //育成中の表示
    public Text StatusText;
    public Text PlayerStatusText;
    public Text ConditionText;
    public Text DateText;
    public Text MonsterNameText;
    public Image MonsterImage;
    public DayOfTheWeek DayOfTheWeek;

    //メニューボタン（タグはmenuButton）
    public Button[] MenuButtons;

    //魔物をタップできるか
    public bool MonsterTapF = true;

    /// <summary>
    /// トレーニングの種類ごとのデータ（番号はCommandTypeと同じ）
    /// </summary>
    public static class Structs
    {
        public static TrainingStruct[] trainingStructs =
        {
            new TrainingStruct("跑步", "体力", StatusKind.HP, 30, 20, "奔跑锻炼体力。\nHP会提升。"),
            new TrainingStruct("肌肉", "力气", StatusKind.ATK, 8, 20, "锻炼肌肉。\n攻击力会提升。"),
            new TrainingStruct("忍耐", "防御", StatusKind.DEF, 8, 20, "忍受攻击。\n防御力会提升。"),
            new TrainingStruct("冲刺", "速度", StatusKind.SPEED, 8, 20, "全力冲刺。\n速度会提升。"),
            new TrainingStruct("学习", "智慧", StatusKind.WIS, 8, 20, "读书学习。\n智慧会提升。"),
            new TrainingStruct("打靶", "命中率", StatusKind.ACC, 8, 20, "瞄准目标。\n命中率会提升。"),
            new TrainingStruct("回避", "回避率", StatusKind.EVA, 8, 20, "躲开飞来的球。\n回避率会提升。")
        };
    }

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 一覧の行のボタンに名前を出す。名前の数より多い行は隠す
    /// </summary>
    public static void ShowRows(Button[] rows, IEnumerable<string> labels)
    {
        List<string> list = labels.ToList();
        for (int i = 0; i < rows.Length; i++)
        {
            rows[i].gameObject.SetActive(i < list.Count);
            if (i < list.Count)
            {
                rows[i].GetComponentInChildren<Text>().text = list[i];
            }
        }
    }

    //プレビューを消す
    public void PreviewResset()
    {
        TrainingPanelView.gameObject.SetActive(false);
    }

    //開いているパネルをすべて閉じる
    public void DispReset()
    {
        PreviewResset();
        TrainingSubPanal.SetActive(false);
        StatusPanal.SetActive(false);
        ShopPanal.SetActive(false);
        ItemPanal.SetActive(false);
    }

    public void MainButtonSetInteractable(bool interactable)
    {
        foreach (Button button in MenuButtons)
        {
            button.interactable = interactable;
        }
    }

    public void ChangeActiveMenuButtons(bool active)
    {
        foreach (Button button in MenuButtons)
        {
            button.gameObject.SetActive(active);
        }
    }

    public void UpdateCondition()
    {
        ConditionText.text = SavableSingleton<SaveData>.Instance.successData.Condition.ToString();
    }

    public void HpUpdate()
    {
        HpVer.maxValue = SavableSingleton<SaveData>.Instance.successData.MaxStamina;
        HpVer.value = SavableSingleton<SaveData>.Instance.successData.Stamina;
    }

    public void IkuseiUiUpdate()
    {
        var data = SavableSingleton<SaveData>.Instance.successData;
        MoneyText.text = data.Money + "G";
        DateText.text = data.Season + " 第" + data.Week + "周";
        DayOfTheWeek.SetDayOfTheWeek((Week)data.DayOfTheWeek);
        MonsterNameText.text = data.MonsterData.Name;
        MonsterImage.sprite = Resources.Load<Sprite>(data.MonsterData.Pass);
        StatusText.text = "HP:" + data.MonsterData.Hp + " " + data.MonsterData.StatusDispOther().Replace("\n", " ");
        UpdateCondition();
        HpUpdate();
        TournamentManager.Instance.TournamentUiUpdate();
    }
}
