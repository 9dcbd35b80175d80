/*
 * Wraps the online leaderboard in two static coroutines, which callers must start on some
 * MonoBehaviour. GetHighScore downloads the board, converts the entry node into UserData objects
 * and passes the list to a callback. CreateNewHighScore sends a name and score through the add
 * path, built with the private code. Neither reports failure to its caller: errors are only
 * logged, and the callback is not invoked on failure.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using LitJson;
using UnityEngine.Events;

public class LeaderBoardManager : MonoBehaviour
{
    /*排行榜提示信息*/
    public GameObject UploadTipText;


    //发送请求的网站
    private const string url = "http://dreamlo.com/lb/";
    //排行榜的私钥 用于添加数据 不能泄露
    private const string privateCode = "YOUR_DREAMLO_PRIVATE_CODE";
    //排行榜的公钥 用于获取数据
    private const string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";


    void Start()
    {
    }

    /// <summary>
    /// 获取高分
    /// </summary>
    public static IEnumerator GetHighScore(UnityAction<List<UserData>> callBack)
    {
        //接受url地址信息
        UnityWebRequest request = UnityWebRequest.Get(url + publicCode + "/" + "json");
        //使用request访问软件
        yield return request.SendWebRequest();
        //判断是否出错了 如果出错了返回一个错误的信息
        if (request.isHttpError || request.isNetworkError)
        {
            Debug.LogError(request.error);
        }
        else
        {
            //请求到的json信息可以通过unitywebrequest的一个变量downloadHandler.text赋给json Json表现方式是：方括号里的国括号就是一个数组 花括号就是一个字典
            JsonData jsonData = JsonMapper.ToObject(request.downloadHandler.text)["dreamlo"]["leaderboard"]["entry"];

            //list的名字
            List<UserData> users = new List<UserData>();
            // The entry node may be an array or a single object; a single object becomes a
            // one-item list.
            if (jsonData.IsArray)
            {
                for (int i = 0; i < jsonData.Count; i++)
                {
                    // int.Parse throws on a non-integer score, and the callback is then never
                    // reached.
                    users.Add(new UserData((jsonData[i]["name"]).ToString(), int.Parse((jsonData[i]["score"]).ToString())));
                }
            }
            else
            {
                users.Add(new UserData((jsonData["name"]).ToString(), int.Parse((jsonData["score"]).ToString())));
            }

            // The list keeps the service's order, which LeaderBoardView and ScoreCell treat as the
            // ranking.
            callBack.Invoke(users);
        }



    }

    ///<summary>
    /// 创建一个新纪录
    /// </summary>
    public static IEnumerator CreateNewHighScore(string userName, int score)
    {
        //接受url地址需要使用私钥加上add加上当前账号的用户名和新的分数
        UnityWebRequest request = new UnityWebRequest(url + privateCode + "/" + "add" + "/" + UnityWebRequest.EscapeURL(userName) + "/" + score);
        //使用request访问url地址
        yield return request.SendWebRequest();
        // The request is built without a download handler, so only the network and HTTP status are
        // checked here.
        if (request.isHttpError || request.isNetworkError)
        {
            Debug.LogError(request.error);
        }
        else
        {
            Debug.Log("添加成功");
        }
    }
}
