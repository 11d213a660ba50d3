namespace Model
{
    /// <summary>モンスターのタイプ（技の威力の補正を決める）</summary>
    public enum MonsterType
    {
        普通,
        物理,
        魔法
    }

    /// <summary>モンスターの属性</summary>
    public enum MonsterAttribution
    {
        无,
        水,
        炎,
        草,
        闇,
        光
    }

    /// <summary>属性の相性</summary>
    public enum Compatibility
    {
        得意,
        不得意,
        普通
    }

    /// <summary>調子（0が最悪、4が最高）</summary>
    public enum Condition
    {
        状态极差,
        状态较差,
        普通,
        状态较好,
        状态极佳
    }

    /// <summary>上がるステータスの種類（Enum.Parseで名前から読む）</summary>
    public enum StatusKind
    {
        HP,
        ATK,
        DEF,
        SPEED,
        WIS,
        ACC,
        EVA,
        体力,
        STAMINA
    }

    public enum TournamentRank
    {
        G,
        F,
        E,
        D,
        C,
        B,
        A,
        S
    }

    /// <summary>曜日（6が日曜、大会の日）</summary>
    public enum Week
    {
        星期一,
        星期二,
        星期三,
        星期四,
        星期五,
        星期六,
        星期日
    }

    public enum Season
    {
        春,
        夏,
        秋,
        冬
    }

    /// <summary>トレーニングの種類0～6と休養</summary>
    public enum CommandType
    {
        ランニング,
        筋トレ,
        忍耐,
        ダッシュ,
        勉強,
        的当て,
        回避,
        休養
    }

    /// <summary>メニューボタンの種類</summary>
    public enum ButtonType
    {
        トレーニング,
        ショップ,
        アイテム,
        大会,
        休養,
        外出
    }

    public enum ConditionCategory
    {
        Good = 1
    }

    /// <summary>SoundManager.SystemSEの番号</summary>
    public enum SystemSECategory
    {
        Tap,
        Cancel,
        Lose,
        Success,
        Cash,
        Purchase,
        Final,
        Delete,
        ItemUse,
        MonsterTap,
        Failure,
        Join
    }

    /// <summary>SoundManager.BGMの番号</summary>
    public enum BGMCategory
    {
        Title,
        Tamago,
        Ikusei,
        Box,
        Event,
        Battle
    }
}
