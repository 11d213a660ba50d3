using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// たまご
/// </summary>
public static class TamagoObject
{
    //そのたまご（Rarityが同じ）から生まれるモンスターを一体選び、モンスター表の番号を返す
    public static int SelectMosnter(int tamagoNumber)
    {
        List<MonsterMaster> monsters = CSVLoader.Instance.GetMonstereData();
        List<int> list = new List<int>();
        for (int i = 0; i < monsters.Count; i++)
        {
            if (monsters[i].Rarity == tamagoNumber)
            {
                list.Add(i);
            }
        }
        return list[Random.Range(0, list.Count)];
    }
}
