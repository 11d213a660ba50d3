/*
 * Applies one stat increase to the saved monster and returns a message describing it. StatusUp
 * picks a branch by StatusKind, adds a hero-level bonus for the six combat stats, clamps the
 * result to a ceiling, and writes it into the shared save data reached through
 * SavableSingleton<SaveData>. The two stamina branches adjust stamina fields instead and refresh
 * the Ikusei screen UI when that scene is active.
 */
using Model;
using UnityEngine;
using UnityEngine.UI;

public class StatusManager//インスタンス生成する必要がないのでMonoBehaviorは継承しない
{
    private static StatusManager instance = new StatusManager();//シングルトンでインスタンス生成
    public static StatusManager Instance { get { return instance; } }

    /// <summary>
    /// Returns a message built from the final upValue, so for the combat stats it shows the amount
    /// after bonus and clamping. An upKind matching no case changes nothing and returns an empty
    /// string.
    /// </summary>
    public string StatusUp(int upValue,StatusKind upKind)
    {
        var data = SavableSingleton<SaveData>.Instance.successData.MonsterData;
        string text = string.Empty;

        switch (upKind)
        {
            case StatusKind.HP:
                // HP alone gets five points per hero level, so level 10 turns an upValue of 30
                // into 80.
                upValue += SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel() * 5;
                // Shrinks upValue so HP lands exactly on 19999: with Hp 19950 and upValue 80,
                // upValue becomes 49.
                if(19999<data.Hp+upValue)
                    upValue = 19999 - data.Hp;
                SavableSingleton<SaveData>.Instance.successData.MonsterData.Hp += upValue;
                text = data.Name + "的HP提升了" + upValue + "点。";
                break;

            case StatusKind.ATK:
                // The other combat stats get half the hero level, rounded down by integer
                // division, so level 7 adds 3. Their ceiling is 1999 rather than 19999.
                upValue += SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel() / 2;
                if (1999 < data.Atk + upValue)
                    upValue = 1999 - data.Atk;
                SavableSingleton<SaveData>.Instance.successData.MonsterData.Atk += upValue;
                text = data.Name + "的攻击力提升了" + upValue + "点。";
                break;

            case StatusKind.DEF:
                upValue += SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel() / 2;
                if (1999 < data.Def + upValue)
                    upValue = 1999 - data.Def;
                SavableSingleton<SaveData>.Instance.successData.MonsterData.Def += upValue;
                text = data.Name + "的防御力提升了" + upValue + "点。";
                break;

            case StatusKind.SPEED:
                upValue += SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel() / 2;
                if (1999 < data.Speed + upValue)
                    upValue = 1999 - data.Speed;
                SavableSingleton<SaveData>.Instance.successData.MonsterData.Speed += upValue;
                text = data.Name + "的速度提升了" + upValue + "点。";
                break;

            case StatusKind.WIS:
                upValue += SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel() / 2;
                if (1999 < data.Wis + upValue)
                    upValue = 1999 - data.Wis;
                SavableSingleton<SaveData>.Instance.successData.MonsterData.Wis += upValue;
                text = data.Name + "的智慧提升了" + upValue + "点。";
                break;

            case StatusKind.ACC:
                upValue += SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel() / 2;
                if (1999 < data.Acc + upValue)
                    upValue = 1999 - data.Acc;
                SavableSingleton<SaveData>.Instance.successData.MonsterData.Acc += upValue;
                text = data.Name + "的命中率提升了" + upValue + "点。";
                break;

            case StatusKind.EVA:
                upValue += SavableSingleton<SaveData>.Instance.heroData.CalcHeroLevel() / 2;
                if (1999 < data.Eva + upValue)
                    upValue = 1999 - data.Eva;
                SavableSingleton<SaveData>.Instance.successData.MonsterData.Eva += upValue;
                text = data.Name + "的回避率提升了" + upValue + "点。";
                break;

            case StatusKind.体力:
                // Mathf.Min keeps current stamina from going above MaxStamina.
                SavableSingleton<SaveData>.Instance.successData.Stamina = Mathf.Min(SavableSingleton<SaveData>.Instance.successData.Stamina + upValue, SavableSingleton<SaveData>.Instance.successData.MaxStamina);
                text = data.Name + "的体力提升了" + upValue + "点。";
                // HpUpdate is called only while the Ikusei scene is active.
                if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name== "Ikusei")
                {
                    IkuseiUIManager.Instance.HpUpdate();
                }
                break;

            case StatusKind.STAMINA:
                // MaxStamina and HpVer.maxValue are raised before HpUpdate so the refresh sees the
                // new ceiling. HpVer.maxValue is raised whatever scene is active.
                SavableSingleton<SaveData>.Instance.successData.MaxStamina += upValue;
                IkuseiUIManager.Instance.HpVer.maxValue += upValue;
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Ikusei")
                {
                    IkuseiUIManager.Instance.HpUpdate();
                }
                text = data.Name + "的体力上限提升了" + upValue + "点。";
                break;
        }

        return text;
    }
}
