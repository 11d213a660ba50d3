using System.Collections.Generic;
using UnityEngine;
using Model;

/// <summary>
/// 攻撃処理を管理するクラス
/// </summary>
public class AtackManager
{
    #region 定数
    static readonly float CORRECTION = 0.3f;
    #endregion
    #region private変数
    bool succes;
    int damage;

    GameObject atackEffect;

    List<MonsterData> swoonList = new List<MonsterData>();

    MonsterTypeTokusei monsterTypeTokusei = new MonsterTypeTokusei();
    CompatibilityCheck comp = new CompatibilityCheck();
    #endregion
    #region プロパティ
    public bool Succes
    {
        get
        {
            return succes;
        }

        set
        {
            succes = value;
        }
    }

    public int Damage
    {
        get
        {
            return damage;
        }

        set
        {
            damage = value;
        }
    }
    public List<MonsterData> SwoonList
    {
        get
        {
            return swoonList;
        }

        set
        {
            swoonList = value;
        }
    }
    #endregion
    #region メソッド
    /// <summary>
    /// 攻撃した結果を返す
    /// </summary>
    public string[] Atack(MonsterData attacker, MonsterData target, GameObject targetImage)
    {
        float basePow = 1.0f;
        float baseAcc = 0.9f;
        float faintRate = 0f;
        int sound = -1;
        string waza = "通常攻击";
        string effect = "Normal";
        bool isMagic = false;
        //技を優先する

        List<string> result = new List<string>();

        if (attacker.WazaList.Count != 0)
        {
            // WazaSelect can return WazaList.Count, and that index means a normal attack. With 3
            // skills, each skill and the normal attack have a 1 in 4 chance.
            int wazaID = WazaSelect(attacker.WazaList);

            //攻撃方法がなかった場合はNormalのリストを使用する
            if (wazaID < attacker.WazaList.Count)
            {
                basePow = attacker.WazaList[wazaID].Power * monsterTypeTokusei.GetCorrection(attacker, attacker.WazaList[wazaID]);
                baseAcc = attacker.WazaList[wazaID].Acc;
                waza = attacker.WazaList[wazaID].WazaName;
                sound = attacker.WazaList[wazaID].Sound;
                effect = attacker.WazaList[wazaID].EffectName;
                isMagic = attacker.WazaList[wazaID].MagicFlug;
                faintRate = attacker.WazaList[wazaID].FaintRate;
            }

        }

        if (Success(baseAcc, attacker.Acc, target.Eva))
        {
            // Magic attacks use Wis against the target's Wis; physical attacks use Atk against
            // Def.
            if (isMagic)
            {
                damage = DamageCal((int)(attacker.Wis * basePow), target.Wis);
            }
            else
            {
                damage = DamageCal((int)(attacker.Atk * basePow), target.Def);
            }

            //効果音再生
            if (sound == -1)
                SoundManager.Instance.PlayBattleSE(14);
            else
                SoundManager.Instance.PlayBattleSE(sound);

            //属性補正
            damage = comp.AtackCorrection(attacker.Attribution, target.Attribution, damage);

            result.Add(attacker.MonsterName + "使用了" + waza + "。\n" + target.MonsterName + "受到了" + damage + "点伤害。");


            // HP may go below zero here; BattleManager clamps it to 0 when the turn ends.
            target.TmpHp -= damage;


            //targetImageがnullだったときはプレイヤーのターンだからnullだったら反応させないようにする
            if (targetImage != null)
            {
                atackEffect = Resources.Load<GameObject>("Prefabs/Effects/AtackEffect");
                GameObject t = MonoBehaviour.Instantiate(atackEffect, targetImage.transform);//エフェクト
                t.GetComponent<AtackEffect>().SetAnim(effect);
                targetImage.GetComponent<DamagePer>().Damage(Damage);//体力バーを減らす
            }



            //倒されたかどうか
            if (target.TmpHp <= 0)
            {
                result.Add(target.MonsterName + "无法战斗了。");
            }
            else
            {
                //晕
                string msg = FainCheck(faintRate, target);
                if (msg.Length > 0)
                {
                    result.Add(msg);
                }
            }

        }
        else
        {
            //失敗した
            SoundManager.Instance.PlayBattleSE(13);
            result.Add(attacker.MonsterName + "使用了" + waza + "。\n" + target.MonsterName + "回避了攻击。");
        }

        return result.ToArray();
    }

    /// <summary>
    /// ダメージ計算
    /// </summary>
    private int DamageCal(int pow, int dif)
    {
        // Damage is pow² / ((pow + def) * 0.3). For example, pow 100 and def 50 give 10000 / 45 =
        // 222, and the minimum is 1.
        int damage = (int)(pow * pow / ((pow + dif) * CORRECTION));

        if (damage <= 0)
        {
            damage = 1;
        }

        return damage;
    }

    /// <summary>
    /// 成功したかどうか
    /// </summary>
    private bool Success(float baseAcc, int acc, int eva)
    {
        succes = false;

        // Each point of evasion above accuracy removes 0.001 of hit chance. Eva 200 against acc
        // 100 turns 0.9 into 0.8.
        float result = (eva - acc) * 0.001f;

        float randNum = Random.Range(0.0f, 1.0f);

        //回避と命中の差で減算
        baseAcc -= result;

        //最小命中率補正
        baseAcc = baseAcc < 0.1f ? 0.1f : baseAcc;

        if (baseAcc >= randNum)
        {
            succes = true;
        }

        return succes;
    }

    /// <summary>
    /// 気絶判定
    /// </summary>
    /// <returns></returns>
    string FainCheck(float fainRate,MonsterData target)
    {
        string dispText = string.Empty;

        //すでに気絶している場合はチェックしない
        if (swoonList.IndexOf(target) >= 0)
        {
            return dispText;
        }

        float randRate = UnityEngine.Random.Range(0, 1.0f);

        if (fainRate > randRate)
        {
            swoonList.Add(target);

            // Clearing the charge makes the fainted monster start its next charge from zero.
            target.AtackCnt = 0;
            target.Image.GetComponent<MonsterState>().SetState(true);

            dispText = target.MonsterName + "晕厥了。";
        }

        return dispText;
    }

    private int WazaSelect(List<WazaData> waza)
    {
        // The int Range upper bound is exclusive, so this gives 0 to Count inclusive, and Count
        // means a normal attack.
        return Random.Range(0, waza.Count + 1);
    }
    #endregion
}
