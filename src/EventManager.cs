/*
 * Plays a scripted event from the CSV event rows whose EventID matches the saved one, one window
 * per row, with each window's close callback advancing to the next row. A row's OtherData can
 * grant stats, moves, skills or training levels, and rows can register follow-up event flags or
 * hand off to a battle or tournament. Before leaving, the win and lose row ranges are saved. When
 * the scene starts again with IsEventBattle set, playback resumes at the range that matches
 * Ranking. IsEvent is saved on at start and off before returning to the Ikusei scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    /// <summary>
    /// Rows of the current event in CSV order; textIndex and endIndex are positions in this list,
    /// and endIndex is inclusive.
    /// </summary>
    private List<EventMaster> eventMasters;

    private int textIndex = 0;
    private int endIndex = 0;
    /// <summary>
    /// Seconds for the fade-out; Wait also derives its delay from it.
    /// </summary>
    private int fadeTime = 1;
    private Fade fade;

    // Use this for initialization
    void Start()
    {
        //フラグＯＮ
        SavableSingleton<SaveData>.Instance.successData.IsEvent = true;
        // Saved at once, so the IsEvent flag is stored before any row runs.
        SavableSingleton<SaveData>.Instance.Save();



        eventMasters = new List<EventMaster>();
        foreach (EventMaster em in CSVLoader.Instance.GetEventMasters())
        {
            //同じイベントIDのとき
            if (SavableSingleton<SaveData>.Instance.successData.EventID == em.EventID)
            {
                //リストに詰める
                eventMasters.Add(em);
            }
        }

        // By default the whole list plays; with no matching rows this is -1.
        endIndex = eventMasters.Count - 1;

        //イベントバトルのとき
        if (SavableSingleton<SaveData>.Instance.successData.IsEventBattle)
        {
            //勝利時イベントのとき
            if (SavableSingleton<SaveData>.Instance.successData.Ranking == 1)
            {
                // Ranking 1 selects the saved win range and any other value the lose range;
                // EventBattleStart or TournamentStart stored both before the battle.
                textIndex = SavableSingleton<SaveData>.Instance.successData.WinEventStartIndex;
                endIndex = SavableSingleton<SaveData>.Instance.successData.WinEventEndIndex;
            } else //負け時イベントのとき
            {
                textIndex = SavableSingleton<SaveData>.Instance.successData.LoseEventStartIndex;
                endIndex = SavableSingleton<SaveData>.Instance.successData.LoseEventEndIndex;
            }

            // During a tournament the flag stays set, so later returns keep reading the stored
            // ranges.
            if (!SavableSingleton<SaveData>.Instance.successData.IsTournament)
            {
                SavableSingleton<SaveData>.Instance.successData.IsEventBattle = false;
            }
        }

        if (GameObject.Find("FadeCanvas"))
        {
            fade = GameObject.Find("FadeCanvas").GetComponent<Fade>();
            // The first window waits for the fade-out and then Wait's delay; without a fade canvas
            // it shows at once.
            fade.FadeOut(fadeTime,()=> 
            {
                StartCoroutine(Wait());
            });
        } else
        {
            ShowWindow();
        }
    }

    /// <summary>
    /// At endIndex the event ends, and the increment below is skipped. Otherwise it advances, then
    /// checks the row just shown (textIndex - 1) for a tournament or battle handoff, so such a row
    /// is displayed before the battle begins. The follow-up flag is registered for the new row even
    /// when a battle starts instead of showing it.
    /// </summary>
    public void NextWindow()
    {
        if (textIndex == endIndex)
        {
            EventEnd();
        }

        if (textIndex < endIndex)
        {
            //1テキストすすめる
            textIndex++;

            //トーナメントのとき
            if (SavableSingleton<SaveData>.Instance.successData.IsTournament)
            {
                //勝利時のイベント場合トーナメント進める
                if (eventMasters[textIndex - 1].WinEventIndex != string.Empty)
                {
                    TournamentStart();
                    return;
                }
            }

            //次のイベントインデックスがあるとき
            if (eventMasters[textIndex].NextEventIndex != string.Empty)
            {
                //フラグ登録処理
                EventFlugAdd();
            }

            //名前がありバトル値もあるとき（状態がバトルのとき）
            if (eventMasters[textIndex - 1].EnamyID != string.Empty)
            {
                //バトルの勝利、敗北で進むイベントIDを登録
                EventBattleStart();
            }
            else
            {
                ShowWindow();
            }
        }
    }

    private void EventEnd()
    {
        //フラグＯＦＦ
        SavableSingleton<SaveData>.Instance.successData.IsEvent = false;
        SavableSingleton<SaveData>.Instance.Save();

        LoadCanvas loadCanvas = UnityEngine.Object.FindObjectOfType<LoadCanvas>();
        loadCanvas.SceneLoad("Ikusei");
    }

    private void EventFlugAdd()
    {
        // int.Parse throws on non-numeric text, and repeated flags are added again.
        SavableSingleton<SaveData>.Instance.successData.EventFlugList.Add(int.Parse(eventMasters[textIndex].NextEventIndex));
    }

    /// <summary>
    /// Saves the shown row's win and lose ranges for Start to use on return. It then builds a fresh
    /// two-entry battle list: the saved monster's clone, marked IsMyMonster, and the enemy at list
    /// position EnamyID in the enemy masters.
    /// </summary>
    private void EventBattleStart()
    {
        int[] winIndex = splitIndex(eventMasters[textIndex - 1].WinEventIndex);
        int[] loseIndex = splitIndex(eventMasters[textIndex - 1].LoseEventIndex);
        SavableSingleton<SaveData>.Instance.successData.WinEventStartIndex = winIndex[0];
        SavableSingleton<SaveData>.Instance.successData.WinEventEndIndex = winIndex[1];
        SavableSingleton<SaveData>.Instance.successData.LoseEventStartIndex = loseIndex[0];
        SavableSingleton<SaveData>.Instance.successData.LoseEventEndIndex = loseIndex[1];

        //イベントバトルフラグをＯＮ
        SavableSingleton<SaveData>.Instance.successData.IsEventBattle = true;
        Model.BattleData.Instance.monsterList = new List<Model.MonsterData>();

        //敵キャラを指定
        Model.BattleData.Instance.monsterList.Add(SavableSingleton<SaveData>.Instance.successData.MonsterData.Clone());
        Model.BattleData.Instance.monsterList[0].IsMyMonster = true;

        Model.BattleData.Instance.monsterList.Add(new Model.MonsterData(CSVLoader.Instance.GetEnamyMasters()[int.Parse(eventMasters[textIndex-1].EnamyID)]));
        // Reset to 0 so a stale 1 from an earlier result can't select the win range on return.
        SavableSingleton<SaveData>.Instance.successData.Ranking = 0;
        SavableSingleton<SaveData>.Instance.Save();

        // シーンを変更。
        LoadCanvas loadCanvas = UnityEngine.Object.FindObjectOfType<LoadCanvas>();
        loadCanvas.SceneLoad("Battle");
    }

    /// <summary>
    /// Uses the same range handoff as EventBattleStart, but clears the existing list and adds each
    /// saved EnamyList entry, matched by MonsterNumber rather than list position. Ranking is not
    /// reset here.
    /// </summary>
    private void TournamentStart()
    {
        int[] winIndex = splitIndex(eventMasters[textIndex - 1].WinEventIndex);
        int[] loseIndex = splitIndex(eventMasters[textIndex - 1].LoseEventIndex);
        SavableSingleton<SaveData>.Instance.successData.WinEventStartIndex = winIndex[0];
        SavableSingleton<SaveData>.Instance.successData.WinEventEndIndex = winIndex[1];
        SavableSingleton<SaveData>.Instance.successData.LoseEventStartIndex = loseIndex[0];
        SavableSingleton<SaveData>.Instance.successData.LoseEventEndIndex = loseIndex[1];

        //イベントバトルフラグをＯＮ
        SavableSingleton<SaveData>.Instance.successData.IsEventBattle = true;
        SavableSingleton<SaveData>.Instance.Save();

        Model.BattleData.Instance.monsterList.Clear();

        Model.BattleData.Instance.monsterList.Add(SavableSingleton<SaveData>.Instance.successData.MonsterData.Clone());
        Model.BattleData.Instance.monsterList[0].IsMyMonster = true;
        List <EnamyMaster> masterList = CSVLoader.Instance.GetEnamyMasters();

        foreach (int enamy in SavableSingleton<SaveData>.Instance.successData.EnamyList)
        {
            Model.BattleData.Instance.monsterList.Add(new Model.MonsterData(masterList.Find(item => item.MonsterNumber == enamy)));
        }
        // シーンを変更。
        LoadCanvas loadCanvas = UnityEngine.Object.FindObjectOfType<LoadCanvas>();
        loadCanvas.SceneLoad("Battle");
    }

    private int[] splitIndex(string indexs)
    {
        // Splits a range such as 3～7 on the full-width tilde into [3, 7]. Callers read elements 0
        // and 1, so the field must hold two numbers.
        return indexs.Split('～').Select(int.Parse).ToArray();
    }

    /// <summary>
    /// Runs the row's OtherData effects each time the row is shown, then fills {value} with the
    /// returned number and {0} with the user name. string.Format throws on any other unescaped
    /// brace. Literal \n sequences from the CSV become line breaks, and rows without a character
    /// name get a plain window.
    /// </summary>
    private void ShowWindow()
    {
        var value = GetOther(eventMasters[textIndex].OtherData);
        string text = eventMasters[textIndex].Text;
        if (text.IndexOf("{value}") >= 0)
        {
            text = text.Replace("{value}", value.ToString());
        }
        if (text.IndexOf("{0}") >= 0)
        {
            text = string.Format(text, SavableSingleton<SaveData>.Instance.userName);
        }

        if (eventMasters[textIndex].CharacterName != string.Empty)
        {
            WindowControl.Instance.ShowWindowAndCharacter(NextWindow, eventMasters[textIndex].CharacterName, eventMasters[textIndex].ImagePass, new string[] { text.Replace("\\n", "\n") });
        }
        else
        {
            WindowControl.Instance.ShowWindow(NextWindow, new string[] { text.Replace("\\n", "\n") });
        }
    }

    IEnumerator Wait()
    {
        // With fadeTime 1 this waits 0.8 seconds.
        yield return new WaitForSeconds(fadeTime - 0.2f);
        ShowWindow();
    }

    //その他の処理
    private int GetOther(string s)
    {
        // Each [+]-separated command runs in order, but only the last one's value is returned:
        // ATK|10[+]WAZA|3 raises attack, learns the move and returns 0. An empty string matches no
        // command and returns 0.
        int ret = 0;
        string[] sArray = s.Split(new string[] { "[+]" }, System.StringSplitOptions.None);
        foreach (string i in sArray)
        {
            ret = GetOtherProccess(i.Split('|'));
        }
        return ret;
    }
    //switch文で内容を取得。
    private int GetOtherProccess(string[] getData)
    {
        // Commands have the form key|number. Unknown keys do nothing, and WAZA, SKILL and
        // training-level keys return 0.
        int otherValue = 0;

        switch (getData[0])
        {
            case "HP":
            case "ATK":
            case "DEF":
            case "SPEED":
            case "WIS":
            case "ACC":
            case "EVA":
                // Gains scale by 1 plus the hero level correction and are truncated: a correction
                // of 0.25 turns ATK|10 into 12.
                var heroCorrection = 1 + SavableSingleton<SaveData>.Instance.heroData.HeroLevelCor();
                int upValue = (int)(int.Parse(getData[1]) * heroCorrection);
                otherValue = upValue;
                StatusManager.Instance.StatusUp(upValue,
                    (Model.StatusKind)System.Enum.Parse(typeof(Model.StatusKind), getData[0], true));
                break;
            // Stamina gains are not scaled; the key itself is parsed as a StatusKind name,
            // ignoring case.
            case "体力":
            case "STAMINA":
                otherValue = int.Parse(getData[1]);
                StatusManager.Instance.StatusUp(int.Parse(getData[1]),
                    (Model.StatusKind)System.Enum.Parse(typeof(Model.StatusKind), getData[0], true));
                break;

            case "WAZA":
                WazaGet(int.Parse(getData[1]));
                break;

            case "SKILL":
                SkillGet(int.Parse(getData[1]));
                break;
            // 体力養育LV++
            case "体力养育LV":
                // The training type numbers 0 to 6 follow the order of these keys.
                TrainingLevelUp(0, int.Parse(getData[1]));
                break;
            // 力気養育LV++
            case "力气养育LV":
                TrainingLevelUp(1, int.Parse(getData[1]));
                break;
            // 防御養育LV++
            case "防御养育LV":
                TrainingLevelUp(2, int.Parse(getData[1]));
                break;
            // 速度養育LV++
            case "速度养育LV":
                TrainingLevelUp(3, int.Parse(getData[1]));
                break;
            // 智慧養育LV++
            case "智慧养育LV":
                TrainingLevelUp(4, int.Parse(getData[1]));
                break;
            // 命中率養育LV++
            case "命中率养育LV":
                TrainingLevelUp(5, int.Parse(getData[1]));
                break;
            // 回避率養育LV++
            case "回避率养育LV":
                TrainingLevelUp(6, int.Parse(getData[1]));
                break;

        }
        return otherValue;
    }

    // 養育レベルアップ
    void TrainingLevelUp(int trainingType, int upValue)
    {
        // A new TrainingLevelManager is created for every call.
        new TrainingLevelManager().TrainingLevelUp(trainingType, upValue);
    }

    //技を獲得
    private void WazaGet(int id)
    {
        //イベントに存在しない技
        if (id == 999)
        {

        }
        else
        {
            // Id 999 does nothing. Other ids index the move masters by list position, and the move
            // is added only if no WazaData has the same WazaNo.
            var wazaMaster = CSVLoader.Instance.GetWazaMasters()[id];
            var changeFlag = true;

            foreach (var wazaData in SavableSingleton<SaveData>.Instance.successData.MonsterData.WazaList)
            {
                if (wazaData.WazaNo == id)
                {
                    changeFlag = false;
                    break;
                }
            }

            if (changeFlag)
            {
                SavableSingleton<SaveData>.Instance.successData.MonsterData.WazaList.Add(new WazaData(wazaMaster));
            }
        }
    }

    //特性を獲得
    private void SkillGet(int id)
    {

        // IsActive picks the active or passive list, and the master is added only if no skill
        // there has the same SkillID.
        var skillMaster = CSVLoader.Instance.GetSkillMasters()[id];

        if (skillMaster.IsActive)
        {
            var changeFlag  = true;

            foreach(var Skill in SavableSingleton<SaveData>.Instance.successData.MonsterData.ActiveSkillList)
            {
                if (Skill.SkillID == id)
                {
                    changeFlag = false;
                    break;
                }
            }

            if (changeFlag)
            {
                SavableSingleton<SaveData>.Instance.successData.MonsterData.ActiveSkillList.Add(skillMaster);
            }

        }
        else
        {
            var changeFlag = true;

            foreach(var Skill in SavableSingleton<SaveData>.Instance.successData.MonsterData.PassivSkillList)
            {
                if (Skill.SkillID == id)
                {
                    changeFlag = false;
                    break;
                }
            }

            if (changeFlag)
            {
                SavableSingleton<SaveData>.Instance.successData.MonsterData.PassivSkillList.Add(skillMaster);
            }
        }

    }
}
