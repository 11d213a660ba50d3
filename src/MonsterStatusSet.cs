using Model;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ロビーの参加者1人分の表示
/// </summary>
public class MonsterStatusSet : MonoBehaviour
{
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text monsterText;
    [SerializeField]
    private Image monsterImage;

    public void StatusInit(ServerData data)
    {
        nameText.text = data.name + "  级别" + data.userRank;
        monsterText.text = data._monsterData.Name + " HP:" + data._monsterData.Hp + "\n" + data._monsterData.StatusDispOther();
        monsterImage.sprite = Resources.Load<Sprite>(data._monsterData.Pass);
    }
}
