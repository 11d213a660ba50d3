using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>The Battle scene: four monster positions with their texts, and its prefabs.</summary>
public static partial class Scenes
{
    static void Battle()
    {
        GameObject canvas = Common();
        BattleManager manager = Add<BattleManager>("BattleManager");
        GameObject contents = Obj("Contents", canvas);
        contents.AddComponent<ShakeObj>();
        Text[] names = new Text[4];
        Text[] status = new Text[4];
        Text[] otherStatus = new Text[4];
        GameObject[] positions = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            names[i] = Text("MonsterName" + i, contents);
            status[i] = Text("Status" + i, contents);
            otherStatus[i] = Text("OtherStatus" + i, contents);
            positions[i] = Obj("MonsterPosition" + i);
            positions[i].transform.position = new Vector3(i * 3 - 4.5f, 0, 0);
        }
        Set(manager, "contents", contents);
        Set(manager, "cameraShake", Add<ShakeObj>("Main Camera"));
        Set(manager, "monsterNameTexts", names);
        Set(manager, "statusTexts", status);
        Set(manager, "otherStatusTexts", otherStatus);
        Set(manager, "monsterPosition", positions);
        Set(manager, "limitText", Text("LimitText", contents, "剩余攻击次数 : 20"));
        Set(manager, "canvas", Obj("DamageCanvas"));
        Set(manager, "mainCanvas", canvas);
        manager.damageText = Resources.Load<GameObject>("Prefabs/DamageText");
        manager.CutInPanel = Resources.Load<GameObject>("Prefabs/CutInPanel");
    }

    /// <summary>A fighter: its sprite, the charge and HP bars, the fainted mark, its animator.</summary>
    static GameObject Monster()
    {
        GameObject monster = Obj("Monster");
        monster.AddComponent<BattleMonster>().sp = monster.AddComponent<SpriteRenderer>();
        Set(monster.AddComponent<AtackCnt>(), "slider", Slider("AtackCntBar", monster, 1000));
        Set(monster.AddComponent<DamagePer>(), "slider", Slider("HpBar", monster, 1));
        GameObject faint = Obj("FaintMark", monster, false);
        faint.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Battle/faint");
        Set(monster.AddComponent<MonsterState>(), "faintMark", faint);
        monster.AddComponent<Animator>();
        return monster;
    }

    static GameObject AtackEffect()
    {
        GameObject effect = Obj("AtackEffect");
        effect.AddComponent<Animator>();
        effect.AddComponent<AtackEffect>();
        return effect;
    }

    static GameObject DamageText()
    {
        GameObject damage = Obj("DamageText");
        Set(damage.AddComponent<TipText>(), "text", Text("Successful-or-not", damage));
        return damage;
    }

    /// <summary>The cut-in: its "CutIN" clip ends by calling AnimationEnd.</summary>
    static GameObject CutInPanel()
    {
        GameObject panel = Obj("CutInPanel");
        panel.AddComponent<Animator>().SetClip("CutIN", 1.0f, "AnimationEnd");
        Set(panel.AddComponent<CutInPanelControl>(), "text", Add<TextMeshProUGUI>("CutInText", panel));
        return panel;
    }
}
