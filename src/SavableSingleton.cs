using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;

/// <summary>
/// PlayerPrefsにJSONで保存できるシングルトン。型の名前をキーにする
/// </summary>
public class SavableSingleton<T> where T : SavableSingleton<T>, new()
{
    private static T instance;

    private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
    {
        ContractResolver = new SaveContractResolver(),
        ObjectCreationHandling = ObjectCreationHandling.Replace
    };

    //保存されていれば読み込み、なければ新しく作る
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                string json = PlayerPrefs.GetString(typeof(T).Name);
                instance = string.IsNullOrEmpty(json) ? new T() : JsonConvert.DeserializeObject<T>(json, settings);
            }
            return instance;
        }
    }

    public void Save()
    {
        PlayerPrefs.SetString(typeof(T).Name, JsonConvert.SerializeObject(this, settings));
    }

    //保存データを消して最初からにする
    public void Reset()
    {
        PlayerPrefs.DeleteKey(typeof(T).Name);
        instance = new T();
    }
}

/// <summary>
/// シーンのオブジェクト（モンスターの画像など）は保存しない
/// </summary>
class SaveContractResolver : DefaultContractResolver
{
    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
        JsonProperty property = base.CreateProperty(member, memberSerialization);
        property.Ignored |= typeof(Object).IsAssignableFrom(property.PropertyType);
        return property;
    }
}
