/*
 * Builds and shows the assistant's dialogue: first-week tutorial hints, a weekly greeting that
 * also sets event correction factors, tournament lead-in and result texts, and closing and retire
 * messages. Every method reads state from the SaveData singleton. Each one passes window texts,
 * with a fixed speaker and portrait path, to WindowControl.ShowWindowAndCharacter. Multi-window
 * texts are joined with '#' and split just before display. The tutorial also disables the menu
 * buttons it is not teaching.
 */
using System;
using UnityEngine;
using Model;

public class CharaTalkManager
{
    /// <summary>
    /// Created eagerly with the class, so Instance never returns null.
    /// </summary>
    private static CharaTalkManager instance = new CharaTalkManager();

    /// <summary>
    /// Rebuilt on every access, so entry 1 always shows the current monster's name. AssistantTalk
    /// draws only from the first five entries, and TounamentBeforeTalk uses the last one.
    /// </summary>
    public string[] talkList => new string[] {
        "本周的天气一直都会很好。\n很适合午睡",
        "本周" + SavableSingleton<SaveData>.Instance.successData.MonsterData.Name+"的情况也很好。\n训练也会很有进度。",
        "本周和平时一样和平。",
        "偶尔您可以去各种地方看看\n也许会遇到好事",
        "本周也一起努力吧！",
        "写养育结束时的文本。",
        "今天是每周一度的魔物大赛日！\n请获胜然后继续养育它们！"
    };

    public static CharaTalkManager Instance
    {
        get
        {
            return instance;
        }
    }



    /// <summary>
    /// Shows text only in week 1 of spring outside PVP. A hero with zero exp gets the lessons for
    /// DayOfTheWeek 0 to 3; any other hero gets a short greeting on day 0 only.
    /// </summary>
    public void TutorialTalk()
    {
        //ウィンドウの数だけ#区切りで記入。
        string talk = string.Empty;
        
        if (SavableSingleton<SaveData>.Instance.successData.Season == Season.春 && SavableSingleton<SaveData>.Instance.successData.Week == 1 && !SavableSingleton<SaveData>.Instance.successData.IsPVP)
        {
            if (SavableSingleton<SaveData>.Instance.heroData.exp == 0)
            {
                switch (SavableSingleton<SaveData>.Instance.successData.DayOfTheWeek)
                {
                    case 0:
                        // Each of the first three lessons leaves only the button it teaches
                        // enabled; day 3 applies no restriction.
                        ButtonRestriction("ButtonTest");
                        talk += "呼～找蛋好累哦！幸好出生的魔物很不错！#";
                        talk += "这里就是养育魔物的农场！#";
                        talk += "先按下训练，给魔物下达训练的指示！";
                        break;
                    case 1:
                        ButtonRestriction("Rest");
                        talk += "就是这样！#";
                        talk += "训练后，魔物的能力值就会提升！#";
                        talk += "不过魔物在练习后体力会减少。#";
                        talk += "所以现在让他们休息一下吧！";
                        break;
                    case 2:
                        ButtonRestriction("GoOut");
                        talk += "完美！#";
                        talk += "疲劳时，训练会更容易失败。#";
                        talk += "所以要适度地让魔物休息哦！#";
                        talk += "疲劳消除了，我们出门转换心情吧！";
                        break;
                    case 3:
                        talk += "转换心情了吗？#";
                        talk += "出门可以听到许多人的建议，也可能会有好事发生。#";
                        talk += "有空的话请积极外出！#";
                        talk += "我要说的就是这些了！#";
                        talk += "每周日将举行选出魔王的大赛。#";
                        talk += "为在大赛中获胜，努力培养魔物吧！";
                        break;
                }

            }
            else
            {
                switch (SavableSingleton<SaveData>.Instance.successData.DayOfTheWeek)
                {
                    case 0:
                        talk += "呼～找蛋找得好累！幸好出生的是个好孩子！#";
                        talk += "好，这次我们也一起培养最强的魔物吧！";
                        break;
                    default:
                        break;
                }
            }
        }
       

        // Days with no matching case leave talk empty, so no window is shown.
        if (talk.Length < 1)
        {
            return;
        }
        // No end callback is passed; each '#'-separated part becomes one window.
        WindowControl.Instance.ShowWindowAndCharacter(null, "米娜", "Assistant/01", talk.Split('#'));
    }



    public void AssistantTalk(TextController.EndCallback endMethod)
    {
        // Both corrections are reset before the draw, so a previous week's boost doesn't carry
        // over.
        SavableSingleton<SaveData>.Instance.successData.EventCorrection = 1.0f;
        SavableSingleton<SaveData>.Instance.successData.EventCorrectionRest = 1.0f;
        // The int overload of Random.Range excludes its maximum. With seven entries this is
        // Range(0, 5), giving 0 to 4, so the last two lines are never picked.
        int talkIndex = UnityEngine.Random.Range(0, CharaTalkManager.Instance.talkList.Length - 2);
        // The monster line raises EventCorrection from 1.0 to 1.5, and the weather line sets
        // EventCorrectionRest to 1.2. Other lines leave both at 1.0.
        if (talkIndex == 1)
        {
            SavableSingleton<SaveData>.Instance.successData.EventCorrection += 0.5f;
        }
        if (talkIndex == 0)
        {
            SavableSingleton<SaveData>.Instance.successData.EventCorrectionRest = 1.2f;
        }

        WindowControl.Instance.ShowWindowAndCharacter(endMethod, "米娜", "Assistant/01", new string[] {
                "您好！",
                talkList[talkIndex]
            });
    }

    public void AssistantEndTalk(TextController.EndCallback endMethod)
    {
        WindowControl.Instance.ShowWindowAndCharacter(endMethod, "米娜", "Assistant/01", new string[] {
                "辛苦了！",
                "您的战斗很精彩！",
                "游戏已经通关了，但是还有强敌没有参加大赛，请您有兴趣就找一找！"
            });
    }

    public void RetireTalk(TextController.EndCallback endMethod)
    {
        WindowControl.Instance.ShowWindowAndCharacter(endMethod, "米娜", "Assistant/01", new string[] {
                "辛苦您了！\n我们输了呢……",
                 "这次输了，但养育更多魔物，您的养育者等级还是会提升！",
                "提升等级可以相遇更多魔物，养育起来也会更简单！",
                "所以请多多养育，努力成为厉害的魔王！"
            });
    }

    public void TounamentBeforeTalk(TextController.EndCallback endMethod)
    {
        WindowControl.Instance.ShowWindowAndCharacter(endMethod, "米娜", "Assistant/01", new string[] {
                "您好！",
                talkList[talkList.Length-1]
            });
    }


    /// <summary>
    /// Ranking 0 is a disconnect, 1 a win, and 2 to 4 other placings. Any other value shows the
    /// default text as it stands.
    /// </summary>
    public void TounamentTalk(TextController.EndCallback endMethod)
    {
        //--------------------------優勝戦結果発表。
        string talk = "名……#请不要太消沉，努力下次打得更好！";

        switch (SavableSingleton<SaveData>.Instance.successData.Ranking)
        {
            //ネット切断
            case 0:
                talk = "大赛中好像断电了……\n下次可要小心哦！";
                // Clearing both flags keeps EventManager.Start from treating the disconnect as a
                // pending event battle result.
                SavableSingleton<SaveData>.Instance.successData.IsEvent = false;
                SavableSingleton<SaveData>.Instance.successData.IsEventBattle = false;
                break;

            //優勝  ※優勝時はイベントで結果発表を行うので追記不可！
            case 1:
                talk = RankTalk();
                // The notice is appended only while the flag is set, and the flag is then cleared
                // so it shows once. The leading '#' starts a new window.
                if (IkuseiDataManager.Instance.IsPlayerLvUP)
                {
                    IkuseiDataManager.Instance.IsPlayerLvUP = false;
                    talk += "#还有" + SavableSingleton<SaveData>.Instance.userName + "的养育者等级提升了！#这下可以去之前不能去的地方找蛋了！";
                }
                break;

            //準優勝　＆　予選落ち
            case 2:
            case 3:
            case 4:
                // The default text serves as a suffix: Ranking 3 yields the prefix, then 3, then
                // the suffix, split at '#' into two windows.
                talk = "大赛的結果是" + SavableSingleton<SaveData>.Instance.successData.Ranking + talk;
                break;
        }
        WindowControl.Instance.ShowWindowAndCharacter(endMethod, "米娜", "Assistant/01", talk.Split('#'));

    }

    /// <summary>
    /// Maps SelectTournament 0 (G) through 7 (S) to win text with '#' window breaks; any other
    /// value returns an empty string.
    /// </summary>
    public string RankTalk()
    {
        string talk = string.Empty;
        switch (SavableSingleton<SaveData>.Instance.successData.SelectTournament)
        {
            //Gクラス
            case 0:
                talk = "恭喜在G级别大赛中获得优胜！";
                talk += "\n得到了500G的奖金。#";
                talk += "请继续努力，下次也要获胜！";
                break;

            //Fクラス
            case 1:
                talk = "恭喜在F级别大赛中获得优胜！";
                talk += "\n得到了1000G的奖金。#";
                talk += "请继续努力，下次也要获胜！";
                break;

            //Eクラス
            case 2:
                talk = "恭喜在E级别大赛中获得优胜！";
                talk += "\n得到了1500G的奖金。#";
                talk += "请继续努力，下次也要获胜！";
                break;

            //Dクラス
            case 3:
                talk = "恭喜在D级别大赛中获得优胜！";
                talk += "\n得到了2000G的奖金。#";
                talk += "请继续努力，下次也要获胜！";
                break;

            //Cクラス
            case 4:
                talk = "恭喜在C级别大赛中获得优胜！";
                talk += "\n得到了2500G的奖金。#";
                talk += "请继续努力，下次也要获胜！";
                break;

            //Bクラス
            case 5:
                talk = "恭喜在B级别大赛中获得优胜！";
                talk += "\n得到了3000G的奖金。#";
                talk += "请继续努力，下次也要获胜！";
                break;

            //Aクラス
            case 6:
                talk = "恭喜在A级别大赛中获得优胜！";
                talk += "\n得到了3000G的奖金。#";
                talk += "请继续努力，下次也要获胜！";
                break;

            //Sクラス
            case 7:
                talk = "恭喜在S级别大赛中获得优胜！";
                talk += "\n好厉害！！您总算获胜了！#";
                talk += "你是魔王了！魔王！！耶——————！#";
                talk += "我会一直跟随您的！#";
                break;
        }
        return talk;
    }

    // ボタン制限
    void ButtonRestriction(string name)
    {
       // Only active objects with this tag are found, and each must carry a Button. The match is
       // enabled and every other button is disabled, so a name matching none disables them all.
       GameObject[] buttons = GameObject.FindGameObjectsWithTag("menuButton");
       foreach(GameObject button in buttons)
        {
            if (button.name == name)
            {
                button.GetComponent<UnityEngine.UI.Button>().interactable = true;
            }
            else
            {
                button.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
        }     
    }
}
