using Model;
using UnityEngine;
using static IkuseiUIManager;

/// <summary>
/// トレーニングの一覧、説明、実行
/// </summary>
public class TrainingManager
{
    TrainingLevelManager trainingLevelManager = new TrainingLevelManager();

    //トレーニングの一覧と魔物の状態を出す
    public void Disp()
    {
        IkuseiUIManager.Instance.PreviewResset();
        IkuseiUIManager.Instance.TrainingSubPanal.SetActive(true);
        IkuseiUIManager.Instance.StatusPanal.SetActive(true);
    }

    //選んだトレーニングの説明を出す
    public void TrainingSelect(int no)
    {
        IkuseiDataManager.Instance.TrainingSelectNo = no;
        TrainingStruct training = Structs.trainingStructs[no];
        var view = IkuseiUIManager.Instance.TrainingPanelView;
        view.TrainingNameText.text = training.trainingName + " LV" + trainingLevelManager.GetTrainingLevel(no);
        view.DescriptionText.text = training.description;
        view.InfoText.text = "消耗体力 " + training.cost + "  失败率 " + (int)(GetFailure() * 100) + "%";
        view.gameObject.SetActive(true);
    }

    /// <summary>
    /// 体力が減るほど失敗しやすい（体力0で調子が普通なら必ず失敗）
    /// </summary>
    float GetFailure()
    {
        var data = SavableSingleton<SaveData>.Instance.successData;
        return (1f - (float)data.Stamina / data.MaxStamina) * ConditionManager.Instance.GetFailureRate();
    }

    /// <summary>
    /// トレーニングを行い、結果のウィンドウを出して1日進める
    /// </summary>
    public string[] Training(int no)
    {
        var data = SavableSingleton<SaveData>.Instance.successData;
        TrainingStruct training = Structs.trainingStructs[no];
        //'#'でページを分ける
        string result = data.MonsterData.Name + "进行了" + training.trainingName + "训练。#";

        if (Random.Range(0f, 1f) < GetFailure())
        {
            SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Failure);
            ConditionManager.Instance.ConditionDown(1);
            result += "训练失败了……\n状态变成" + data.Condition + "了。";
        }
        else
        {
            SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Success);
            //調子、週の補正、魔物ごとの補正、トレーニングのレベルで伸びが変わる
            float level = 1f + (trainingLevelManager.GetTrainingLevel(no) - 1) * 0.1f;
            int upValue = (int)(training.upValue * ConditionManager.Instance.GetConditionCorrection() * data.EventCorrection * GetMonsterCorrection(training.statusKind) * level);
            result += "训练成功了！\n" + StatusManager.Instance.StatusUp(upValue, training.statusKind) + trainingLevelManager.TrainingCountUp(no);
        }

        data.Stamina = Mathf.Max(data.Stamina - training.cost, 0);
        IkuseiManager.Instance.DayAdvance();
        IkuseiUIManager.Instance.DispReset();
        IkuseiUIManager.Instance.HpUpdate();
        SavableSingleton<SaveData>.Instance.Save();
        string[] pages = result.Split('#');
        WindowControl.Instance.ShowWindow(ButtonTapManager.Instance.TrainingDispEnd, pages);
        return pages;
    }

    //育成中の魔物のそのステータスの伸びやすさ
    float GetMonsterCorrection(StatusKind kind)
    {
        MonsterCorMaster cor = CSVLoader.Instance.GetMonsterCorData();
        switch (kind)
        {
            case StatusKind.HP:
                return cor.Hp;
            case StatusKind.ATK:
                return cor.Atk;
            case StatusKind.DEF:
                return cor.Def;
            case StatusKind.SPEED:
                return cor.Speed;
            case StatusKind.WIS:
                return cor.Wis;
            case StatusKind.ACC:
                return cor.Acc;
            default:
                return cor.Eva;
        }
    }
}
