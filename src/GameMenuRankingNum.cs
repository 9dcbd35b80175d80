/*
 * Shows the local player's position on the online leaderboard. At start a coroutine reads the
 * saved user name, downloads the board as JSON and turns each entry into a UserData. It then
 * writes the 1-based index of the first entry whose name matches, or a not-ranked text if none
 * does. If the request fails, it writes an error text instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using LitJson;

public class GameMenuRankingNum : MonoBehaviour
{
    // 玩家排名
    public Text rankingNumText;

    // 玩家姓名
    private string localUserName;

    private const string url = "http://dreamlo.com/lb/";
    private const string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";

    void Start()
    {
        StartCoroutine(RankingNumStart());
    }

    IEnumerator RankingNumStart()
    {
        // 如果玩家id存在，那么把id的玩家名字赋值到玩家名字上
        if(PlayerPrefs.HasKey("userName"))
        {
            localUserName = PlayerPrefs.GetString("userName");
        }
        else
        {
            // 如果id不存在就默认是null
            localUserName = "Null";
        }

        // 接收url地址信息
        UnityWebRequest request = UnityWebRequest.Get(url + publicCode + "/" + "json");
        // 使用request访问软件
        yield return request.SendWebRequest();
        // 判断是否出错，错误就返回一个错误信息
        if (request.isHttpError || request.isNetworkError)
        {
            rankingNumText.text = "网络错误";
            Debug.LogError(request.error);
        }
        else
        {
            // json数据
            JsonData jsonData = JsonMapper.ToObject(request.downloadHandler.text)["dreamlo"]["leaderboard"]["entry"];

            // 储存玩家数据
            List<UserData> users = new List<UserData>();
            // The entry node may be an array or a single object; a single object becomes a
            // one-item list.
            if (jsonData.IsArray)
            {
                for (int i = 0; i < jsonData.Count; i++)
                {
                    // int.Parse throws if a score is not an integer string, and the coroutine then
                    // ends before the text is set.
                    users.Add(new UserData((jsonData[i]["name"]).ToString(), int.Parse((jsonData[i]["score"]).ToString())));
                }
            }
            else
            {
                users.Add(new UserData((jsonData["name"]).ToString(), int.Parse((jsonData["score"]).ToString())));
            }

            // 把数据组赋给变量
            UserData[] datas = users.ToArray();
            // 搜寻玩家数据
            int localRanking = FindIndexOf(datas, localUserName) + 1;
            // 排行榜中找不到玩家就显示未上榜
            if(localRanking == 0)
            {
                rankingNumText.text = "未上榜";
            }
            else
            {
                // 显示玩家排名
                rankingNumText.text = localRanking.ToString();
            }
        }
    }

    // 找到玩家索引
    private int FindIndexOf(UserData[] users, string localUserName)
    {
        for (int i = 0; i < users.Length; i++)
        {
            // Uses exact string comparison, and when names repeat the first match wins.
            if (users[i].userName == localUserName)
                return i;
        }
        return -1;
    }
}
