/*
 * Fills one leaderboard row with a player's name, score and rank, where the rank is the entry's
 * 1-based position in the list it came from.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 玩家姓名和分数显示
public class ScoreCell : MonoBehaviour
{
    // 玩家姓名位置
    public Text nameText;
    // 玩家得分位置
    public Text scoreText;
    // 玩家排名位置
    public Text rankingNum;

    // 数据配置
    public void SetMode(List<UserData> datas, UserData data)
    {
        // 把数据列表分配给users
        UserData[] users = datas.ToArray();
        nameText.text = data.userName;
        scoreText.text = data.score.ToString();
        // E.g. the third entry in the list shows rank 3; an entry not in the list would show 0.
        rankingNum.text = (FindIndexOf(users, data) + 1).ToString(); 
    }
    
    // 找到玩家的索引
    private int FindIndexOf(UserData[] array, UserData goalElement)
    {
        for (int i = 0; i < array.Length; i++)
        {
            // UserData defines no equality, so == compares references; the exact object is found
            // even when two entries share a name and score.
            if (array[i] == goalElement)
                return i;
        }
        return -1;
    }

}
