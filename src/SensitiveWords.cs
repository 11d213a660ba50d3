/*
 * Masks listed words with asterisks in a name label and in an input field. At start the word list
 * comes from a saved string when a network is reachable, or is read asynchronously from a text
 * file in streaming assets, so it can still be null when the first checks run. Both masking
 * methods return early until the list exists, and each listed word found is replaced by as many
 * asterisks as it has characters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

public class SensitiveWords : MonoBehaviour
{
    public InputField InputField;
    public Text nameinfo;
    /// <summary>
    /// Null until loaded; the two sources use different separators, '|' for the saved string and
    /// '、' for the file.
    /// </summary>
    string[] SentiWords;

    // Use this for initialization
    void Start () {
        getlist();
        if (InputField != null)
        {
            InputField.onValueChanged.AddListener(OnValueChanged);
        }
        if (nameinfo != null)
        {
            // The list is applied to the label only if it has already loaded; on the offline path
            // it is still null here, and LoadWWW applies it once the file has loaded.
            changeName(nameinfo.text);
        }
    }
    private void getlist()
    {
        Debug.Log(PlayerPrefs.GetString("WordKey"));
        // When the saved key is missing, GetString returns an empty string and Split yields one
        // empty entry, which the masking loops skip.
        if (IsNetworkReachability())
        {
            string k = PlayerPrefs.GetString("WordKey");
            SentiWords = k.Split('|');
        }
        else
        {
            StartCoroutine("LoadWWW");
        }

        Debug.Log(PlayerPrefs.GetString("SentiWords"));
    }
   
    IEnumerator LoadWWW()
    {
        Debug.Log("dddddddddd");
        WWW www;
        if (Application.platform == RuntimePlatform.Android)
        {
            www = new WWW(Application.streamingAssetsPath + "/Senticaswords.txt");
        }
        else
        {
            www = new WWW("file://" + Application.streamingAssetsPath + "/Senticaswords.txt");
        }
        yield return www;

        Debug.Log(www);
        // On a read error the list stays null and masking stays off.
        if (string.IsNullOrEmpty(www.error))
        {
            SentiWords = www.text.Split('、');
            Debug.Log(SentiWords);
            if (nameinfo != null)
            {
                changeName(nameinfo.text);
            }
        }
        www.Dispose();
    }

    /// <summary>
    /// 网络状态监测
    /// </summary>
    public bool IsNetworkReachability()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                Debug.Log("当前使用的是：WiFi，请放心更新！");
                return true;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                Debug.Log("当前使用的是移动网络，是否继续更新？");
                return true;
            default:
                Debug.Log("当前没有联网");
                return false;
        }
    }


    public void changeName(string info)
    {
        Debug.Log(info);
        if (info == null)
        {
            return;
        }
        if (SentiWords == null)
        {
            return;
        }
        foreach (string item in SentiWords)
        {
            // The empty-entry check is needed because every string contains the empty string.
            // Words are checked in list order against the already masked text, e.g. with "ab" then
            // "abc" listed, "abcd" becomes "**cd" and "abc" no longer matches.
            if (info.Contains(item) && !item.Equals(string.Empty))
            {
                Debug.Log("包含敏感词汇:" + item + ",需要进行替换");
                string oldstr = info;
                int leng = item.ToCharArray().Length;
                string newmg = string.Empty;
                for (int i = 0; i < leng; i++)
                {
                    newmg += "*";
                }
                oldstr = oldstr.Replace(item, newmg);
                nameinfo.text = oldstr;
                info = oldstr;
            }
        }
    }

    public void OnValueChanged(string t)
    {
        if (SentiWords == null)
        {
            return;
        }
        foreach (string item in SentiWords)
        {
            if (t.Contains(item) && !item.Equals(string.Empty))
            {
                // Replacement runs on the field's current text rather than on the argument, and
                // writes straight back into the field.
                string oldstr = InputField.text;
                int leng = item.ToCharArray().Length;
                string newmg = string.Empty;
                for (int i = 0; i < leng; i++)
                {
                    newmg += "*";
                }
                oldstr = oldstr.Replace(item, newmg);
                InputField.text = oldstr;
            }
        }
    }
}
