/// <summary>
/// 養育者（プレイヤー）のデータ
/// </summary>
public class HeroData
{
    public int exp;
    //モンスターボックスの容量
    public int boxAmount = 5;

    //経験値1000ごとにレベルが1上がる
    public int CalcHeroLevel()
    {
        return exp / 1000 + 1;
    }

    //イベントのステータス上昇の補正（レベル1で0.1、レベル2で0.2）
    public float HeroLevelCor()
    {
        return CalcHeroLevel() * 0.1f;
    }
}
