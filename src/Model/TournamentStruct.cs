namespace Model
{
    /// <summary>
    /// 大会1つのデータ
    /// </summary>
    public struct TournamentStruct
    {
        public int tournamentNumber;
        public string tournamentName;
        public int prize;
        public string description;
        public TournamentRank rank;
        public int exp;
        public int rankImage;

        public TournamentStruct(int tournamentNumber, string tournamentName, int entryFee, int prize, string description, TournamentRank rank, string imagePass, int exp, int rankImage)
        {
            this.tournamentNumber = tournamentNumber;
            this.tournamentName = tournamentName;
            this.prize = prize;
            this.description = description;
            this.rank = rank;
            this.exp = exp;
            this.rankImage = rankImage;
        }
    }
}
