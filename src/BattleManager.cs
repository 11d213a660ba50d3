using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Model;
using Random = UnityEngine.Random;
using System.Collections;

public class BattleManager : MonoBehaviour
{
    #region 定数
    #endregion
    #region シリアライズ
    [SerializeField]
    private static BattleManager instance = new BattleManager();

    private List<EnamyMaster> enamyMasters;

    #endregion
    #region privateインスタンス変数
    bool isProccesing = true;          //内部処理してたらtrue
    bool isTurnStart;                  //ターンスタート処理を行ったらtrue
    /// <summary>
    /// 999 means no monster is currently acting.
    /// </summary>
    int turnPlayer = 999;              //パーティのインデックス
    int deathCnt;                      //死んだ数
    int selectIndex;                   //攻撃対象

    [SerializeField]
    private GameObject contents;
    [SerializeField]
    private ShakeObj cameraShake;
    [SerializeField]
    private Text[] monsterNameTexts;
    [SerializeField]
    private Text[] statusTexts;
    [SerializeField]
    private Text[] otherStatusTexts;
    [SerializeField]
    private GameObject[] monsterPosition;
    [SerializeField]
    private Text limitText;

    private List<MonsterData> monsterList;

    AtackManager atackManager = new AtackManager();

    public GameObject damageText;
    public GameObject CutInPanel;
    [SerializeField]
    private GameObject canvas;
    [SerializeField]
    private GameObject mainCanvas;

    int turnCnt = 0;

    static int inst = 0;                //バトル終了の回数（シーンをまたいで数える）

    LoadCanvas lc;
    Fade fade;

    float fadeTime = 1.0f;

    MonsterSkillManager skillManager;
    #endregion
    #region プロパティ
    public static BattleManager Instance
    {
        get
        {
            return instance;
        }
    }


    #endregion
    #region メソッド
    // Start is called before the first frame update
    void Start()
    {
        SoundManager.Instance.PlayBGM((int)BGMCategory.Battle);//バトルBGM

        lc = FindObjectOfType<LoadCanvas>();
        fade = FindObjectOfType<Fade>();//カメラのイベントが発生しないようにここで取得しておく

        skillManager = new MonsterSkillManager();

        //リストを取得
        monsterList = BattleData.Instance.monsterList;

        BattleInit();

        BattleStart();
    }



    private void BattleStart()
    {
        if (fade)
        {
            fade.FadeOut(fadeTime, () =>
            {
                StartCoroutine(Wait());//wait中は次のメソッドに進まない
            });
        }
        else
        {
            TurnCutIn("BattleStart", () =>
            {
                //大会開始演出
                if (SavableSingleton<SaveData>.Instance.successData.IsTournament)
                {
                    WindowControl.Instance.ShowWindow(WindowDispEnd, (Model.TournamentRank)SavableSingleton<SaveData>.Instance.successData.SelectTournament + "级别的大赛开始举办了。");
                }
                else
                {
                    WindowDispEnd();//次に進める
                }
            });
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Turns run only while no start cut-in or message window is pending.
        if (isProccesing || isTurnStart)
        {
            //スタート処理の演出が始まってない時だけすすめる
            return;
        }
        TurnProcces();
    }

    //ターン制の処理
    private void TurnProcces()
    {
        AtackPlayerSelect();

        //全キャラアタックカウントが1000を超えてない場合
        if (turnPlayer == 999)
        {
            return;
        }
        isProccesing = true;

        //攻撃相手をランダムで決める
        TargetSelect();
        //プレイヤーが攻撃
        Atack();
    }
    //攻撃できるキャラクターがいるか調べて、攻撃対象がいたら処理を終了する
    private void AtackPlayerSelect()
    {
        //フラグが変わってたら処理終了
        if (turnPlayer != 999)
        {
            return;
        }
        foreach (MonsterData monsterData in monsterList)
        {

            //死んでたら処理をしない
            if (monsterData.DeathCnt > 0)
            {
                continue;
            }
            //攻撃速度で進ませてる
            //追加で早くする
            monsterData.AtackCnt += (400 + monsterData.Speed) * Time.deltaTime * 1.50f;

            // Only the first monster in list order to pass 1000 acts each frame. Because the list
            // is sorted by speed, faster monsters win ties.
            if (monsterData.AtackCnt > 1000)
            {
                //配列とってくる
                monsterData.AtackCnt = 0;
                turnPlayer = monsterList.IndexOf(monsterData);
                break;
            }
        }
    }

    //攻撃対象をランダムで決める
    private void TargetSelect()
    {
        // This loops until it finds a living monster other than the attacker, so at least two
        // monsters must be alive.
        do
        {
            selectIndex = Random.Range(0, monsterList.Count);
            //相手を選択しなおす
        }
        while (selectIndex == turnPlayer || monsterList[selectIndex].DeathCnt != 0);
    }

    /// <summary>
    /// 攻撃処理を行う
    /// </summary>
    private void Atack()
    {
        //晕の処理
        if (atackManager.SwoonList.IndexOf(monsterList[turnPlayer]) >= 0)
        {
            atackManager.SwoonList.RemoveAt(atackManager.SwoonList.IndexOf(monsterList[turnPlayer]));
            monsterList[turnPlayer].Image.GetComponent<MonsterState>().SetState(false);

            WindowControl.Instance.ShowWindow(TurnEndProcess, "怪兽恢复了理智。");

            WindowControl.Instance.GetWindow().transform.SetParent(contents.transform);

            return;
        }


        //アニメーション
        monsterList[turnPlayer].Image.GetComponent<Animator>().SetTrigger("Atk");

        //攻撃処理
        GameObject target = monsterList[selectIndex].Image;
        var dispText = atackManager.Atack(monsterList[turnPlayer], monsterList[selectIndex], target);

        //カメラをシェイク
        if (target == null && atackManager.Succes)
        {
            contents.GetComponent<ShakeObj>().Shake(0.25f, 2.0f);
            cameraShake.Shake(0.25f, 0.25f);
        }
        //damagetext生成
        if (target != null && atackManager.Succes)
        {
            CreateDamageText(atackManager.Damage);
        }

        WindowControl.Instance.ShowWindow(TurnEndProcess, dispText);

        WindowControl.Instance.GetWindow().transform.SetParent(contents.transform);
    }

    private void TurnStartProcces()
    {
        isTurnStart = true;

        if (turnCnt == 5 || deathCnt >= monsterList.Count - 1)
        {
            BattleEnd();
            return;
        }
        else
        {
            var text = "Turn";
            if (turnCnt < 4)
            {
                text += turnCnt + 1;
            }
            else
            {
                text = "LASTTURN";
            }
            TurnCutIn(text, () =>
            {
                isTurnStart = false;
            });
        }
    }


    /// <summary>
    /// 次のキャラに進める
    /// </summary>
    private void TurnEndProcess()
    {
        #region 戦闘終了処理
        // DeathCnt records the order of defeat (1 for the first loss), and RankingSort uses it.
        if (monsterList[selectIndex].TmpHp <= 0)
        {
            //死亡時にカウントを追加
            deathCnt++;
            monsterList[selectIndex].DeathCnt = deathCnt;
            monsterList[selectIndex].TmpHp = 0;
        }
        //ステータステキスト更新
        statusTexts[monsterList[selectIndex].StatusIndex].text = monsterList[selectIndex].StatusDispHP();
        otherStatusTexts[monsterList[selectIndex].StatusIndex].text = monsterList[selectIndex].StatusDispOther();

        if (monsterList[selectIndex].TmpHp <= 0)
        {
            monsterList[selectIndex].Image.GetComponent<BattleMonster>().sp.sprite = null;
            monsterList[selectIndex].Image.GetComponent<AtackCnt>().Slider.gameObject.SetActive(false);

            //倒れていたら困るのでリセット
            monsterList[selectIndex].Image.GetComponent<MonsterState>().SetState(false);
        }
        #endregion
        #region ターンを進める処理
        // Resetting turnPlayer to 999 lets charging resume on the next frame.
        turnPlayer = 999;

        //処理再開
        isProccesing = false;

        //回数増やす
        turnCnt++;

        limitText.text = "剩余攻击次数 : " + (20 - turnCnt).ToString();

        // The battle ends after 20 attacks or when at most one monster is left alive.
        if (turnCnt == 20 || deathCnt >= monsterList.Count - 1)
        {
            //ターン制処理を止める
            isTurnStart = true;

            //バトル終了処理
            BattleEnd();
            return;
        }
        #endregion
    }

    /// <summary>
    /// 次のキャラのターンへ進める
    /// </summary>
    void NextCharaTurn()
    {
        //index増やす
        turnPlayer++;

        //ターン終わり
        if (monsterList.Count <= turnPlayer)
        {
            turnPlayer = 0;
            turnCnt++;

            TurnStartProcces();
        }
    }

    /// <summary>
    /// バトル終了時の処理
    /// </summary>
    private void BattleEnd()
    {

        SoundManager.Instance.StopBGM();

        RankingSort();

        var dispText = string.Empty;
        string sceneName = "Ikusei";

        //Eventだったら違うシーンに飛ぶ
        if (SavableSingleton<SaveData>.Instance.successData.IsEventBattle)
        {
            sceneName = "Event";
        }

        // After RankingSort, index 0 holds the top-ranked monster, so the player wins only by
        // placing first.
        if (monsterList[0].IsMyMonster)
        {
            //勝利時
            SoundManager.Instance.PlayLongSE(0);//勝利時間が長い
            dispText = "在战斗中获胜了。";
        }
        else
        {
            //敗北の場合

            SoundManager.Instance.PlaySystemSE((int)SystemSECategory.Lose);

            dispText = "在战斗中败北了。";

            if (!SavableSingleton<SaveData>.Instance.successData.IsEventBattle)
            {
                dispText += "\n排名是" + SavableSingleton<SaveData>.Instance.successData.Ranking + "名。";
            }
        }

        WindowControl.Instance.ShowWindow(() =>
        {
            //フェードアウト演出して広告を出す
            fade.FadeIn(fadeTime, () =>
            {
                Debug.Log("現在広告非表示設定");
                if (SavableSingleton<SaveData>.Instance.adsRemoveBoolInt == 0)
                {
                    inst++;
                    // An interstitial ad is shown only on every InstCounter-th battle end, and
                    // only when ads have not been removed.
                    if (inst % GameAdManager.InstCounter == 0)
                    {
                        GameAdManager.Instance.ShowInterstitial();
                    }
                }

                //EventBattleかどうかで飛ぶ場所が変わる
                UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
            });
        }, dispText);
    }

    void RankingSort()
    {
        // Defeated monsters get DeathCnt - Count, which is always negative. With 4 monsters, the
        // first loss scores -3 and the third scores -1. Survivors score 0 to 100 by percentage of
        // HP left.
        foreach (MonsterData monsterData in monsterList)
        {

            //死んだキャラは0にして死んだ順番を反映させる
            if (monsterData.TmpHp == 0)
            {
                monsterData.HpRatio = monsterData.DeathCnt - monsterList.Count;
            }//生き残ったら残りの体力でランキングいける
            else
            {
                monsterData.HpRatio = (int)(((float)monsterData.TmpHp / monsterData.Hp) * 100);
            }
        }

        //HpRatioで降順に並び替え
        monsterList.Sort((a, b) => (b.HpRatio - a.HpRatio));

        // Ranks are 1-based and follow the sorted order.
        int i = 1;
        foreach (MonsterData monsterData in monsterList)
        {

            if (monsterData.IsMyMonster)
            {
                SavableSingleton<SaveData>.Instance.successData.Ranking = i;
            }
            i++;
        }
    }

    /// <summary>
    /// 元々のステータスで配置された配列を速度順に並び変える
    /// </summary>
    void SpeedSort()
    {
        //速度関係なしにターゲットが最初に選ばれることがあるからスピードの値でソートする
        monsterList.Sort((a, b) => (b.Speed - a.Speed));
    }


    IEnumerator Wait()
    {
        // Waits until the fade-out finishes before showing the start cut-in.
        yield return new WaitForSeconds(fadeTime);

        TurnCutIn("BattleStart", () =>
        {
            //大会開始演出
            if (SavableSingleton<SaveData>.Instance.successData.IsTournament)
            {
                WindowControl.Instance.ShowWindow(WindowDispEnd, (Model.TournamentRank)SavableSingleton<SaveData>.Instance.successData.SelectTournament + "级别的大赛开始举办了。");
            }
            else
            {
                WindowDispEnd();//次に進める
            }

        });
    }

    public void WindowDispEnd()
    {
        //処理再開
        isProccesing = false;
    }

    /// <summary>
    /// バトルの初期化
    /// </summary>
    private void BattleInit()
    {
        GameObject monster = (GameObject)Resources.Load("Prefabs/Monster");

        for (int i = 0; i < monsterList.Count; i++)
        {
            #region MonsterPrefab生成
            Sprite spriteNew = Resources.Load<Sprite>(monsterList[i].Pass);

            Vector3 imageSize = new Vector3(1f, 1f, 1f);

            if (monsterList[i].Pass.IndexOf("small") >= 0)
            {
                imageSize = new Vector3(0.7f, 0.7f, 0.7f);
            }
            else if (monsterList[i].Pass.IndexOf("medium") >= 0)
            {
                imageSize = new Vector3(0.73f, 0.73f, 0.73f);

            }
            else if (monsterList[i].Pass.IndexOf("large") >= 0)
            {
                imageSize = new Vector3(0.78f, 0.78f, 0.78f);
            }

            var t = Instantiate(monster, monsterPosition[i].transform.position, Quaternion.identity);
            //値が残らないようにする
            t.GetComponent<AtackCnt>().MonsterData = monsterList[i];
            t.transform.localScale = imageSize;
            t.GetComponent<DamagePer>().SetMaxValue(monsterList[i].Hp);
            t.GetComponent<BattleMonster>().sp.sprite = spriteNew;

            // Image must be set before the passive skills run and before any attack.
            monsterList[i].Image = t;

            //パッシブスキルを初期化
            skillManager.PlayPassiveSkill(monsterList[i]);
            #endregion
            #region ステータス初期化
            //ステータスも初期化
            monsterList[i].TmpHp = monsterList[i].Hp;
            // StatusIndex keeps the original slot, so the texts still match after SpeedSort
            // reorders the list.
            monsterNameTexts[i].text = "玩家" + i;
            statusTexts[i].text = monsterList[i].StatusDispHP();
            otherStatusTexts[i].text = monsterList[i].StatusDispOther();
            monsterList[i].StatusIndex = i;
            monsterList[i].DeathCnt = 0;
            #endregion
        }

        SpeedSort();
    }

    private void CreateDamageText(int damage)
    {
        var t = Instantiate(damageText);
        t.GetComponent<TipText>().SetText(damage.ToString());
        t.transform.Find("Successful-or-not").GetComponent<RectTransform>().position = monsterList[selectIndex].Image.transform.position;
        t.transform.SetParent(canvas.transform, false);
    }
    //ターン時の演出
    private void TurnCutIn(string text, CutInPanelControl.EndCallback endCallback)
    {
        var cutInObj = Instantiate(CutInPanel);
        cutInObj.GetComponent<CutInPanelControl>().SetText(text);
        cutInObj.GetComponent<CutInPanelControl>().SetCallBack(endCallback);
        cutInObj.transform.SetParent(mainCanvas.transform, false);
        cutInObj.GetComponent<CutInPanelControl>().CutInStart();
    }
    #endregion
}
