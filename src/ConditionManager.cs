/*
 * Turns the monster's saved condition into two multipliers: a correction that rises with better
 * condition and a failure rate that falls with it. It also shifts the condition up or down with
 * clamping. All state lives in SaveData's successData, and both shift methods refresh the
 * condition UI afterward. A lazily created instance is reached through Instance.
 */
using UnityEngine;
using Model;

public class ConditionManager
{
    /// <summary>
    /// インスタンス
    /// </summary>
    private static ConditionManager instance;

    public ConditionManager()
    {
    }

    public static ConditionManager Instance { get
        {
            if (instance == null)
            {
                instance = new ConditionManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Values outside the five cases keep 1.0. The range runs from 0.5 at the worst condition to
    /// 1.5 at the best, mirrored by GetFailureRate.
    /// </summary>
    public float GetConditionCorrection()
    {
        float cor = 1.0f;
        switch (SavableSingleton<SaveData>.Instance.successData.Condition)
        {
            case Model.Condition.状态极差:
                cor = 0.5f;
                break;
            case Model.Condition.状态较差:
                cor = 0.8f;
                break;
            case Model.Condition.普通:
                cor = 1f;
                break;
            case Model.Condition.状态较好:
                cor = 1.2f;
                break;
            case Model.Condition.状态极佳:
                cor = 1.5f;
                break;
        }
        return cor;
    }

    public float GetFailureRate()
    {
        float rate = 1.0f;

        switch (SavableSingleton<SaveData>.Instance.successData.Condition)
        {
            case Model.Condition.状态极差:
                rate = 1.25f;
                break;
            case Model.Condition.状态较差:
                rate = 1.2f;
                break;
            case Model.Condition.普通:
                rate = 1f;
                break;
            case Model.Condition.状态较好:
                rate = 0.8f;
                break;
            case Model.Condition.状态极佳:
                rate = 0.75f;
                break;
        }
        return rate;
    }

    /// <summary>
    /// Clamps at 0: from 1, ConditionDown(3) gives -2, which is stored as 0.
    /// </summary>
    public void ConditionDown(int i)
    {
        int result = (int)SavableSingleton<SaveData>.Instance.successData.Condition - i < 0 ? 0 : (int)SavableSingleton<SaveData>.Instance.successData.Condition - i;
        SavableSingleton<SaveData>.Instance.successData.Condition = (Model.Condition)result;
        IkuseiUIManager.Instance.UpdateCondition();

    }

    public void ConditionUp(int i)
    {
        // Sums above 3 become 4: from 3, ConditionUp(2) gives 5, which is stored as 4.
        int result = (int)SavableSingleton<SaveData>.Instance.successData.Condition + i > 3 ? 4 : (int)SavableSingleton<SaveData>.Instance.successData.Condition + i;
        SavableSingleton<SaveData>.Instance.successData.Condition = (Model.Condition)result;
        IkuseiUIManager.Instance.UpdateCondition();
    }
}
