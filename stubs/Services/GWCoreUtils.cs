// Stand-in for the native alert dialog of the platform library (not the real one): it prints the
// dialog's title and text.
using UnityEngine;

public static class GWCoreUtils
{
    public static void ShowAlertDialog(string title, string text)
    {
        Debug.Log("[" + title + "] " + text);
    }
}
