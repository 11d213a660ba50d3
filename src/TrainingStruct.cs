using Model;

/// <summary>
/// トレーニング1種類のデータ
/// </summary>
public struct TrainingStruct
{
    public string trainingName;
    public string ikuseiLvName;
    public StatusKind statusKind;
    public int upValue;
    public int cost;
    public string description;

    public TrainingStruct(string trainingName, string ikuseiLvName, StatusKind statusKind, int upValue, int cost, string description)
    {
        this.trainingName = trainingName;
        this.ikuseiLvName = ikuseiLvName;
        this.statusKind = statusKind;
        this.upValue = upValue;
        this.cost = cost;
        this.description = description;
    }
}
