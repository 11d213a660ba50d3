using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// バトルに出るモンスター（シーンをまたいで渡す）
    /// </summary>
    public class BattleData
    {
        private static BattleData instance = new BattleData();

        public static BattleData Instance
        {
            get
            {
                return instance;
            }
        }

        public List<MonsterData> monsterList = new List<MonsterData>();
    }
}
