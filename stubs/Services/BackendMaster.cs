// Stand-in for the game's server (not the real one): every player's posted data is kept in one JSON
// file in the server's own folder (GAME_SERVER_DIR, else server/ under the working folder), keyed
// by a player id that it makes on the first post and keeps in that player's PlayerPrefs, as the
// server's client keeps its account id. Opponents are the other players it holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Model;
using Newtonsoft.Json;
using UnityEngine;

public class BackendMaster
{
    /// <summary>The result code of a call that found what it asked for.</summary>
    public const int Success = 2;
    /// <summary>The result code of a call that found too few players near this one's rank.</summary>
    public const int NotEnough = 1;

    private const string IdKey = "BackendPlayerId";
    private const int RankRange = 5;

    public static BackendMaster s_BackEndMaster = new BackendMaster();

    public List<ServerData> taisenDataList;

    private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new SaveContractResolver() };

    private static string FilePath
    {
        get
        {
            string dir = Environment.GetEnvironmentVariable("GAME_SERVER_DIR");
            dir = string.IsNullOrEmpty(dir) ? Path.Combine(Directory.GetCurrentDirectory(), "server") : dir;
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "players.json");
        }
    }

    /// <summary>Up to three other players whose rank points are near this one's.</summary>
    public IEnumerator GetTaisenDataCoroutine(Action<int> callback)
    {
        yield return null;
        int point = SavableSingleton<SaveData>.Instance.userRankPoint;
        taisenDataList = Others().Where(d => Math.Abs(d.int_userRankPoint - point) <= RankRange).Take(3).ToList();
        callback(taisenDataList.Count == 3 ? Success : NotEnough);
    }

    /// <summary>Up to three other players, whatever their rank.</summary>
    public IEnumerator GetAllTaisenDataCoroutine(Action<int> callback)
    {
        yield return null;
        taisenDataList = Others().Take(3).ToList();
        callback(Success);
    }

    /// <summary>Replaces this player's data, making the player's id on the first post.</summary>
    public IEnumerator PostMyDataCoroutine(ServerData data, Action<int> callback)
    {
        yield return null;
        string id = PlayerPrefs.GetString(IdKey);
        Write(string.IsNullOrEmpty(id) ? NewId() : id, data);
        callback(Success);
    }

    /// <summary>Posts this player's data as a new player with a new id.</summary>
    public IEnumerator NewMyDataCoroutine(ServerData data, Action<int> callback)
    {
        yield return null;
        Write(NewId(), data);
        callback(Success);
    }

    private static string NewId()
    {
        string id = Guid.NewGuid().ToString("N");
        PlayerPrefs.SetString(IdKey, id);
        return id;
    }

    private static Dictionary<string, ServerData> ReadAll()
    {
        return File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, ServerData>>(File.ReadAllText(FilePath), settings) : new Dictionary<string, ServerData>();
    }

    private static void Write(string id, ServerData data)
    {
        Dictionary<string, ServerData> all = ReadAll();
        all[id] = data;
        File.WriteAllText(FilePath, JsonConvert.SerializeObject(all, settings));
    }

    /// <summary>The players other than this one that have a monster to fight with, in random order.</summary>
    private static List<ServerData> Others()
    {
        string id = PlayerPrefs.GetString(IdKey);
        return ReadAll().Where(p => p.Key != id && p.Value._monsterData != null).Select(p => p.Value)
            .OrderBy(p => UnityEngine.Random.Range(0, int.MaxValue)).ToList();
    }
}
