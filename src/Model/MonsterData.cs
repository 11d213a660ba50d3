/*
 * Holds one monster's stats, moves and skills for play, built empty, from an enemy row or from a
 * monster table row picked by list position. Both filling constructors read tables through
 * CSVLoader.Instance, so those tables must be loaded before either is called. The battle fields
 * (TmpHp, StatusIndex, DeathCnt, HpRatio, AtackCnt, Image) are never set by a constructor and are
 * left for callers to fill. Every property is a plain get/set with no range checks, and Clone
 * shares the move and skill lists rather than copying them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace Model
{
    public class MonsterData
    {
        private int monsterNumber;
        private string pass;
        private string monsterName;
        private string name;
        private int hp;
        private int speed;
        private int atk;
        private int def;
        private int wis;
        private int acc;
        private int eva;
        /// <summary>
        /// Kept apart from hp: StatusDispHP shows this value, while hp holds the value loaded from
        /// the tables.
        /// </summary>
        private int tmpHp;
        private int rarity;
        /// <summary>
        /// The initializer means the parameterless and index constructors still leave a non-null,
        /// empty move list.
        /// </summary>
        private List<WazaData> wazaList = new List<WazaData>();
        private int statusIndex;
        private int deathCnt;
        /// <summary>
        /// Nothing here derives this from tmpHp and hp, so callers must keep it in step with them.
        /// </summary>
        private int hpRatio;
        private float atackCnt;
        private MonsterType type;
        private MonsterAttribution attribution;
        private GameObject image;
        private List<SkillMaster> activeSkillList = new List<SkillMaster>();
        private List<SkillMaster> passivSkillList = new List<SkillMaster>();
        private bool isMyMonster;

        public MonsterData()
        {

        }

        public MonsterData(EnamyMaster enamy)
        {
            wazaList = new List<WazaData>();
            activeSkillList = new List<SkillMaster>();
            passivSkillList = new List<SkillMaster>();
            monsterNumber = enamy.MonsterNumber;
            pass = enamy.Pass;
            monsterName = enamy.MonsterName;
            // Name starts equal to MonsterName here, but the index constructor leaves name null.
            name = enamy.MonsterName;
            hp = enamy.Hp;
            speed = enamy.Speed;
            atk = enamy.Atk;
            def = enamy.Def;
            wis = enamy.Wis;
            acc = enamy.Acc;
            eva = enamy.Eva;
            rarity = enamy.Rarity;
            type = enamy.Type;
            attribution = enamy.Attribution;
            // WazaList is a '+'-joined list of positions, e.g. "3+7" gives {3, 7}; an empty string
            // or any non-digit piece makes int.Parse throw FormatException.
            int[] wazaIndexes = Array.ConvertAll(enamy.WazaList.Split('+'), int.Parse);
            List<WazaMaster> mstWaza = CSVLoader.Instance.GetWazaMasters();
            foreach(int waza in wazaIndexes)
            {
                // Each number is a list position in GetWazaMasters, not an id; a value past the
                // end throws ArgumentOutOfRangeException, and no moves are added if that happens
                // mid-loop.
                wazaList.Add(new WazaData(mstWaza[waza]));
            }
        }

        /// <summary>
        /// `no` is a position in the loaded monster list, not a MonsterNumber; out of range throws.
        /// Moves and skills stay empty, name stays null and isMyMonster false.
        /// </summary>
        public MonsterData(int no)
        {
            List<MonsterMaster> mst = CSVLoader.Instance.GetMonstereData();
            monsterNumber = mst[no].MonsterNumber;
            pass = mst[no].Pass;
            monsterName = mst[no].MonsterName;
            hp = mst[no].Hp;
            speed = mst[no].Speed;
            atk = mst[no].Atk;
            def = mst[no].Def;
            wis = mst[no].Wis;
            acc = mst[no].Acc;
            eva = mst[no].Eva;
            rarity = mst[no].Rarity;
            type = mst[no].Type;
            attribution = mst[no].Attribution;
        }

        /// <summary>
        /// Copies the stat values, but the move and skill lists are the same list objects, so
        /// adding or removing a move on the clone also changes the original. TmpHp, StatusIndex,
        /// DeathCnt, HpRatio, AtackCnt and Image are not copied and start at defaults.
        /// </summary>
        public MonsterData Clone()
        {
            return new MonsterData()
            {
                MonsterNumber = this.monsterNumber,
                pass = this.pass,
                MonsterName = this.monsterName,
                Name = this.name,
                Hp = this.hp,
                Atk = this.atk,
                Def = this.def,
                Speed = this.speed,
                Wis = this.wis,
                Acc = this.acc,
                Eva = this.eva,
                IsMyMonster = this.isMyMonster,
                Type = this.type,
                Rarity = this.rarity,
                Attribution = this.attribution,
                WazaList = this.WazaList,
                ActiveSkillList = this.activeSkillList,
                PassivSkillList = this.passivSkillList
            };
        }

        public string StatusDispHP()
        {
            // Shows TmpHp rather than Hp, so it prints "HP:0" until a caller assigns TmpHp.
            return "HP:" + this.TmpHp;
        }

        public string StatusDispOther()
        {
            // Builds three lines, e.g. Atk 10, Def 5, Speed 8, Wis 3, Acc 90, Eva 4 gives "ATK:10
            // DEF:5", "SPD:8 WIS:3", "ACC:90 EVA:4".
            return "ATK:" + this.Atk + " DEF:" + this.Def + "\n" + "SPD:" + this.Speed + " WIS:" + this.Wis + "\n" + "ACC:" + this.Acc + " EVA:" + this.Eva;
        }

        public int MonsterNumber
        {
            get
            {
                return monsterNumber;
            }
            set
            {
                monsterNumber = value;
            }
        }

        public string MonsterName
        {
            get
            {
                return monsterName;
            }
            set
            {
                monsterName = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public int Hp
        {
            get
            {
                return hp;
            }
            set
            {
                hp = value;
            }
        }

        public int Speed
        {
            get
            {
                return speed;
            }
            set
            {
                speed = value;
            }
        }

        public int Atk
        {
            get
            {
                return atk;
            }
            set
            {
                atk = value;
            }
        }

        public int Def
        {
            get
            {
                return def;
            }
            set
            {
                def = value;
            }
        }

        public int Wis
        {
            get
            {
                return wis;
            }
            set
            {
                wis = value;
            }
        }

        public int Acc
        {
            get
            {
                return acc;
            }
            set
            {
                acc = value;
            }
        }

        public int Eva
        {
            get
            {
                return eva;
            }
            set
            {
                eva = value;
            }
        }

        public MonsterType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public int Rarity
        {
            get
            {
                return rarity;
            }
            set
            {
                rarity = value;
            }
        }

        public string Pass
        {
            get
            {
                return pass;
            }
            set
            {
                pass = value;
            }
        }

        /// <summary>
        /// The getter hands out the live list, so callers adding moves change this monster
        /// directly; the setter replaces the reference and leaves any previous owner's list
        /// untouched.
        /// </summary>
        public List<WazaData> WazaList
        {
            get
            {
                return wazaList;
            }
            set
            {
                wazaList = value;
            }
        }

        public MonsterAttribution Attribution
        {
            get
            {
                return attribution;
            }
            set
            {
                attribution = value;
            }
        }

        public int StatusIndex
        {
            get
            {
                return statusIndex;
            }
            set
            {
                statusIndex = value;
            }
        }

        public GameObject Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        public int DeathCnt
        {
            get
            {
                return deathCnt;
            }
            set
            {
                deathCnt = value;
            }
        }

        public int HpRatio
        {
            get
            {
                return hpRatio;
            }
            set
            {
                hpRatio = value;
            }
        }

        /// <summary>
        /// No clamping to 0..Hp is done here; damage and healing code must keep the value in range
        /// itself.
        /// </summary>
        public int TmpHp
        {
            get
            {
                return tmpHp;
            }
            set
            {
                tmpHp = value;
            }
        }

        /// <summary>
        /// False from every constructor; only Clone or a caller sets it.
        /// </summary>
        public bool IsMyMonster
        {
            get
            {
                return isMyMonster;
            }
            set
            {
                isMyMonster = value;
            }
        }

        public List<SkillMaster> ActiveSkillList
        {
            get
            {
                return activeSkillList;
            }
            set
            {
                activeSkillList = value;
            }
        }

        public List<SkillMaster> PassivSkillList
        {
            get
            {
                return passivSkillList;
            }
            set
            {
                passivSkillList = value;
            }
        }

    	public float AtackCnt {
            get {
                return atackCnt;
            }
            set {
                atackCnt = value;
            }
        }
    }
}
