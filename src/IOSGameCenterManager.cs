/*
 * Connects Lua code to Game Center through Unity's Social API. Login, score reporting and progress
 * reporting keep the Lua callback in a field and answer it from the Social completion handler.
 * When the user is not authenticated, the report methods answer false at once. After a successful
 * sign-in, friends, achievements and achievement descriptions are requested but only logged. Off
 * iOS, Login, reporting and the UI methods do nothing, while LoadScores has no platform check.
 */
using UnityEngine;

using LuaInterface;
using UnityEngine.SocialPlatforms;

public class IOSGameCenterManager : MonoBehaviour
{
    /// <summary>
    /// Result of the last authentication; false until HandleAuthenticated first runs.
    /// </summary>
    public bool GameCenterState;

    private LuaInterface.LuaFunction LoginCallBack;

    private LuaInterface.LuaFunction ReportScoreCallBack;
    private LuaInterface.LuaFunction ReportProgressCallBack;

    private LuaInterface.LuaFunction LoadScoresHandle;
    public void Login(LuaInterface.LuaFunction callBack)
    {
        if (isIos())
        {
            LoginCallBack = callBack;
            Social.localUser.Authenticate(HandleAuthenticated);
        }
    }

    void HandleAuthenticated(bool success)
    {
        //1 GameCenter 认证
        GameCenterState = success;
        // The three loads are asynchronous, so Lua is called back right away without waiting for
        // them.
        if (success)
        {
            // Load friends
            Social.localUser.LoadFriends(HandleFriendsLoaded);

            // Load achievements
            Social.LoadAchievements(HandleAchievementsLoaded);

            // Load metadata about all of the game’s achievements
            Social.LoadAchievementDescriptions(HandleAchievementDescriptionsLoaded);

            //用户名 用户ID 未成年标识
            LoginCallBack.Call<bool, string, string, bool>(success, Social.localUser.userName, Social.localUser.id, Social.localUser.underage);
        }
        else
        {
            // A failed sign-in passes only the false flag, so the Lua handler must accept either
            // one or four arguments.
            LoginCallBack.Call<bool>(success);
        }
    }

    void HandleFriendsLoaded(bool success)
    {
        foreach (IUserProfile friend in Social.localUser.friends)
        {
            Debug.Log("*   friend = " + friend);
        }
    }

    void HandleAchievementsLoaded(IAchievement[] achievements)
    {
        foreach (IAchievement achievement in achievements)
        {
            Debug.Log("*   achievement = " + achievement);
        }
    }

    void HandleAchievementDescriptionsLoaded(IAchievementDescription[] achievementDescriptions)
    {
        foreach (IAchievementDescription achievementDescription in achievementDescriptions)
        {
            Debug.Log("*   achievementDescription = " + achievementDescription);
        }
    }

    public void ShowLeaderboardUI()
    {
        if (isIos() && Social.localUser.authenticated)
            Social.ShowLeaderboardUI();
    }

    public void ShowAchievementsUI()
    {
        if (isIos() && Social.localUser.authenticated)
            Social.ShowAchievementsUI();
    }

    /// <summary>
    /// 提交得分
    /// </summary>
    /// <param name="score"></param>
    /// <param name="groupID">ios gamecenter configuration里相应ID</param>
    public void ReportScore(int score, string groupID, LuaInterface.LuaFunction callBack)
    {
        if (isIos())
        {
            ReportScoreCallBack = callBack;
            if (Social.localUser.authenticated)
            {
                // The lambda puts its own captured callback back into the field before handling.
                // The answer therefore reaches the callback of this call even if a later
                // ReportScore replaced the field in the meantime.
                Social.ReportScore(score, groupID, success => { ReportScoreCallBack = callBack; HandleScoreReported(success); });
            }
            else
            {
                // Without authentication no request is made; Lua gets false immediately.
                ReportScoreCallBack.Call<bool>(false);
            }
        }
    }

    public void HandleScoreReported(bool success)
    {
        ReportScoreCallBack.Call<bool>(success);
    }

    /// <summary>
    /// 提交进度
    /// </summary>
    /// <param name="groupID">ios gamecenter configuration里相应ID</param>
    /// <param name="progress"></param>
    /// <param name="callBack">提交状态</param>
    public void ReportProgress(string groupID, double progress, LuaInterface.LuaFunction callBack)
    {
        if (isIos())
        {
            ReportProgressCallBack = callBack;
            if (Social.localUser.authenticated)
            {
                // Restores this call's callback before answering, as ReportScore does.
                Social.ReportProgress(groupID, progress, success => { ReportProgressCallBack = callBack; HandleProgressReported(success); });
            }
            else
            {
                ReportProgressCallBack.Call<bool>(false);
            }
        }
    }

    private void HandleProgressReported(bool success)
    {
        ReportProgressCallBack.Call<bool>(success);
    }

    /// <summary>
    /// 根据请求条件获取数据集
    /// </summary>
    public void LoadScores(string grpID, LuaFunction _LoadScoresHandle)
    {
        LoadScoresHandle = _LoadScoresHandle;
        Social.LoadScores(grpID, scores => { LoadScoresHandle = _LoadScoresHandle; HandleScores(scores); });
    }

    void HandleScores(IScore[] value)
    {
        // Lua is called once per score with userID, value and rank. An empty result calls it not
        // at all, so Lua gets no end-of-list signal.
        foreach (IScore v in value)
        {
            Debug.Log("* HandleScores *:userID=" + v.userID + ",rank=" + v.rank);
            LoadScoresHandle.Call(v.userID, v.value, v.rank);
        }
    }

    /// <summary>
    /// True only in the iOS player; the editor and other platforms give false.
    /// </summary>
    public bool isIos()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
