/*
 * Holds one monster table row as plain settable properties with no checks; MonsterData(int no)
 * copies all thirteen of them into a new MonsterData.
 */
using System;
using Model;

public class MonsterMaster : MasterBase
{
    public int MonsterNumber { get; set; }

    public string Pass { get; set; }

    public MonsterAttribution Attribution { get; set; }

    public string MonsterName { get; set; }

    public int Hp { get; set; }

    public int Speed { get; set; }

    public int Atk { get; set; }

    public int Def { get; set; }

    public int Wis { get; set; }

    public int Acc { get; set; }

    public int Eva { get; set; }

    public MonsterType Type { get; set; }

    public int Rarity { get; set; }
}
