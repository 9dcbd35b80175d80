/*
 * Holds one leaderboard entry: a name and an integer score.
 */
using UnityEngine;

// 玩家数据
public class UserData
{
    public string userName;
    public int score;

    public UserData(string userName, int score)
    {
        this.userName = userName;
        this.score = score;
    }

}
