using UnityEngine;

/// <summary>
/// モンスターの状態（気絶マーク）の表示
/// </summary>
public class MonsterState : MonoBehaviour
{
    [SerializeField]
    private GameObject faintMark;

    public void SetState(bool isFaint)
    {
        faintMark.SetActive(isFaint);
    }
}
