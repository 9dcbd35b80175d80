/*
 * Downloads the online leaderboard once when this object starts and stores the entries in a static
 * array that other scripts can read. The array stays null until a request succeeds, and a failed
 * request leaves its old contents in place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;
public class InternetStart : MonoBehaviour
{
    // 发送请求网站
    private const string url = "http://dreamlo.com/lb/";
    // 排行榜的公钥：可以获取
    private const string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";
    
    // 玩家数据
    public static UserData[] localUsers;

    void Start()
    {
        // 启动获取用户数据协程
        StartCoroutine(GetUserData());
    }

    /// <summary>
    /// 获取用户数据
    /// </summary>
    IEnumerator GetUserData()
    {
        // 请求到的url请求信息
        UnityWebRequest request = UnityWebRequest.Get(url + publicCode + "/" + "json");
        // 使用request访问软件
        yield return request.SendWebRequest();

        // 判断是否出错，错误就输出错误信息
        if (request.isHttpError || request.isNetworkError)
        {
            Debug.LogError(request.error);
        }
        else
        {
            // 拿到json数据
            JsonData jsonData = JsonMapper.ToObject(request.downloadHandler.text)["dreamlo"]["leaderboard"]["entry"];

            // 玩家数据存放的地方
            List<UserData> users = new List<UserData>();
            // The entry node may be an array or a single object; a single object becomes a
            // one-item list.
            if (jsonData.IsArray)
            {
                for (int i = 0; i < jsonData.Count; i++)
                {
                    // int.Parse throws on a score that is not an integer string, which ends the
                    // coroutine.
                    users.Add(new UserData((jsonData[i]["name"]).ToString(), int.Parse((jsonData[i]["score"]).ToString())));
                }
            }
            else
            {
                users.Add(new UserData((jsonData["name"]).ToString(), int.Parse((jsonData["score"]).ToString())));
            }

            // 把数据列表分配给localUsers
            localUsers = users.ToArray();
        }
    }
}
