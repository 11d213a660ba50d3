/*
 * Keeps a per-type training count in save data and turns it into a level, one level per 10 counts
 * with a cap of 100. TrainingCountUp adds one count and returns a level-up message whenever the
 * new count reaches a multiple of 10, while TrainingLevelUp adds 10 counts per unit with no cap
 * check.
 */
using Model;
using System;
using UnityEngine;
using static IkuseiUIManager;
using Random = UnityEngine.Random;

public class TrainingLevelManager
{
    /// <summary>
    /// Level is count/10 + 1, so 0..9 gives 1, 25 gives 3, and 990 gives 100; counts of 1000 and
    /// above are capped at 100.
    /// </summary>
    public int GetTrainingLevel(int trainingType)
    {
        // At the cap of 1000 the formula would give 101, so 100 is returned directly.
        if (SavableSingleton<SaveData>.Instance.trainingCnt[trainingType] >= 1000)
        {
            return 100;
        }

        int level = SavableSingleton<SaveData>.Instance.trainingCnt[trainingType] / 10;

        if (level == 0)
        {
            return 1;
        }
        return level + 1;
    }

    public string TrainingCountUp(int trainingType)
    {
        string levelUpString = string.Empty;
        if (SavableSingleton<SaveData>.Instance.trainingCnt[trainingType] < 1000)
        {
            SavableSingleton<SaveData>.Instance.trainingCnt[trainingType] += 1;
            // A remainder of 0 means a new level was reached, for example 19 → 20 gives remainder
            // 0, and the message reports level 3.
            int mod = SavableSingleton<SaveData>.Instance.trainingCnt[trainingType] % 10;
            if (mod == 0)
            {
                levelUpString = "#" + Structs.trainingStructs[trainingType].ikuseiLvName + "的等级升至" + GetTrainingLevel(trainingType) + "。";
            }
        }

        return levelUpString;
    }

    //結果を元に修行の育成回数を増やす
    public void TrainingLevelUp(int trainingType, int upValue)
    {
        //１に対して増える回数は10

        //加算
        SavableSingleton<SaveData>.Instance.trainingCnt[trainingType] += 10 * upValue;
    }
}
