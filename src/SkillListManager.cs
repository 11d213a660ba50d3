using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 育成中の魔物の特性（アクティブとパッシブ）の一覧
/// </summary>
public class SkillListManager : MonoBehaviour
{
    private static SkillListManager instance;

    public static SkillListManager Instance
    {
        get
        {
            return instance;
        }
    }

    [SerializeField]
    private GameObject panel;
    [SerializeField]
    private Button[] skillButtons;
    [SerializeField]
    private Text descriptionText;

    private List<SkillMaster> skills = new List<SkillMaster>();

    private void Awake()
    {
        instance = this;
    }

    public void SkillListDisp()
    {
        var monster = SavableSingleton<SaveData>.Instance.successData.MonsterData;
        skills = monster.ActiveSkillList.Concat(monster.PassivSkillList).ToList();
        IkuseiUIManager.ShowRows(skillButtons, skills.Select(skill => skill.SkillName));
        descriptionText.text = string.Empty;
        panel.SetActive(true);
    }

    public void SkillSelect(int no)
    {
        descriptionText.text = skills[no].SkillName + (skills[no].IsActive ? "（主动）" : "（被动）") + "\n" + skills[no].Description;
    }

    public void SkillListClose()
    {
        panel.SetActive(false);
    }
}
