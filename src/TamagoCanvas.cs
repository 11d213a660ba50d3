using UnityEngine;

/// <summary>
/// たまごシーンのCanvas。パネルをまとめ、散歩の歩数パネルを始める
/// </summary>
public class TamagoCanvas : MonoBehaviour
{
    public static TamagoCanvas s_TamagoCanvas;
    //パネルが開いている間は散歩できない
    public static bool isSomeThingPanelOpen;

    public TamagoStatusPanel tamagoStatusPanel;
    public TamagoEndPanel tamagoEndPanel;
    public TamagoLimitPanel tamagoLimitPanel;
    public TamagoLimitSelectPanel tamagoLimitSelectPanel;
    public MonsterTable monsterTable = new MonsterTable();

    void Awake()
    {
        s_TamagoCanvas = this;
        isSomeThingPanelOpen = false;
        //拾ったたまごの金貨は来るたびに0から
        SavableSingleton<SaveData>.Instance.tamagoData.gotGold = 0;
        monsterTable.Load();
    }

    void Start()
    {
        tamagoLimitPanel.Init();
    }

    //シーンをまたいで残るオブジェクト（ロード画面とサウンド）を消す。次のシーンが新しく持ってくる
    public void DestroyOfDontDestroyObjects()
    {
        Destroy(FindObjectOfType<LoadCanvas>().gameObject);
        Destroy(FindObjectOfType<SoundManager>().gameObject);
    }
}
