/*
 * Fills this object with up to five score cells once the leaderboard download succeeds. Each cell
 * gets the full list so it can work out its own rank.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 展示数据信息
public class LeaderBoardView : MonoBehaviour
{
    // 分数格预制体
    public GameObject scoreCellPrefab;
    // 开始函数
    void Start()
    {
        // 启动GetHighScore协程
        StartCoroutine(LeaderBoardManager.GetHighScore(GetHighScoreCallBack));
    }


    public void GetHighScoreCallBack(List<UserData> datas)
    {
        int j = 0;
        foreach(var data in datas)
        {
            // The counter caps the board at five rows, e.g. a ten-entry list shows only its first
            // five.
            if (j >= 5) return;
            GameObject instance = Instantiate(scoreCellPrefab, transform);
            instance.GetComponent<ScoreCell>().SetMode(datas, data);
            j++;
        }
    }
}
