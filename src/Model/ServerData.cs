namespace Model
{
    /// <summary>
    /// 対戦・大会の参加者1人のデータ（サーバーとやり取りする）
    /// </summary>
    public class ServerData
    {
        public string name = "参加者";
        public string userRank;
        //サーバーでは文字列で持つ
        public string userRankPoint;
        public string win;
        public string lose;
        public int int_userRankPoint;
        public int int_win;
        public int int_lose;
        public MonsterData _monsterData;

        //自分と、魔物ボックスで選んだ対戦に出す魔物
        public ServerData GetMyData()
        {
            var save = SavableSingleton<SaveData>.Instance;
            SetPlayer();
            int no = IkuseiDataManager.Instance.SelectMonsterNo;
            _monsterData = no < save.myMonsterList.Count ? save.myMonsterList[no].Clone() : null;
            return this;
        }

        //自分と、育成中の魔物
        public ServerData GetTournamentMyData()
        {
            SetPlayer();
            _monsterData = SavableSingleton<SaveData>.Instance.successData.MonsterData.Clone();
            return this;
        }

        private void SetPlayer()
        {
            var save = SavableSingleton<SaveData>.Instance;
            name = save.userName;
            userRank = save.heroData.CalcHeroLevel().ToString();
            userRankPoint = save.userRankPoint.ToString();
            win = save.win.ToString();
            lose = save.lose.ToString();
            SetIntegerData();
        }

        //サーバーの文字列のデータを整数にする
        public void SetIntegerData()
        {
            int.TryParse(userRankPoint, out int_userRankPoint);
            int.TryParse(win, out int_win);
            int.TryParse(lose, out int_lose);
        }
    }
}
