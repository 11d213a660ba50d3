using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 選んだトレーニングの説明パネル
/// </summary>
public class TrainingPanelView : MonoBehaviour
{
    public Text TrainingNameText;
    public Text DescriptionText;
    public Text InfoText;
}
