using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    /// <summary>
    /// Keeps only one LoadCanvas alive across scene loads, so a duplicate that arrives with a new
    /// scene destroys itself.
    /// </summary>
    private void Awake()
    {
        LoadCanvas[] canvases = FindObjectsOfType<LoadCanvas>();

        if (canvases.Length > 1)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
