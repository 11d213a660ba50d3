/*
 * Fills and opens a detail panel for one egg: its name, image and owned count, plus images of the
 * monsters in the table whose Rarity equals the egg number, drawn black until one has been
 * obtained.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TamagoDescriptionPanel : MonoBehaviour
{
    [SerializeField] Text tamagoNameText;
    [SerializeField] Text gotAmountText;
    [SerializeField] Image[] monsterImageList;
    [SerializeField] Image tamagoImage;

    public void Init(int tamagoNumber)
    {
       SoundManager.Instance.PlaySystemSE((int)SE.Awake);
       tamagoNameText.text = TamagoCanvas.s_TamagoCanvas.tamagoStatusPanel.tamagoNameList[tamagoNumber];
        tamagoImage.sprite = Resources.Load<Sprite>("TamagoImage/" + tamagoNumber);
        gotAmountText.text = "x " + SavableSingleton<SaveData>.Instance.tamagoData.tamagoGotList[tamagoNumber];
        List<int> setMonsterList = new List<int>();
        // Collects table indices in table order; matching monsters beyond the number of image
        // slots are not shown.
        for(int i = 0; i < TamagoCanvas.s_TamagoCanvas.monsterTable.All.Count; i++)
        {
            if(TamagoCanvas.s_TamagoCanvas.monsterTable.All[i].Rarity == tamagoNumber)
            {
                setMonsterList.Add(i);
            }
        }
        // With 3 matches and 5 slots, slots 0 to 2 get sprites and slots 3 and 4 hide their parent
        // objects.
        for(int j = 0; j < monsterImageList.Length; j++)
        {
            if(j < setMonsterList.Count)
            {
                monsterImageList[j].sprite = Resources.Load<Sprite>(TamagoCanvas.s_TamagoCanvas.monsterTable.All[setMonsterList[j]].Pass);
                monsterImageList[j].transform.parent.gameObject.SetActive(true);
                // A zero count in the saved list means the monster has not been obtained yet.
                if(SavableSingleton<SaveData>.Instance.tamagoData.monsterGotList[setMonsterList[j]] == 0)
                {
                    monsterImageList[j].color = Color.black;
                }
                else
                {
                    monsterImageList[j].color = Color.white;
                }
            }
            else
            {
                monsterImageList[j].transform.parent.gameObject.SetActive(false);
            }

        }
        gameObject.SetActive(true);
    }

    public void SelfClose()
    {
		SoundManager.Instance.PlaySystemSE((int)SE.Cancel);
        gameObject.SetActive(false);
    }
}
