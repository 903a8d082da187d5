/*
 * Drives IOSGameCenterManager from Lua through the LuaBinder bindings and checks its callbacks,
 * its logged Social calls and its argument checks. Each test gets a new Lua state and GameObject.
 * The constructor publishes the manager as `gc`, the OS user name as `user`, and `rec`, which
 * scripts pass as the callback and then read back through `got`. Dispose restores
 * Application.platform, because the iOS test overwrites it.
 */
using LuaInterface;
using UnityEngine;
using Xunit;

public class GameCenterTests : System.IDisposable
{
    readonly LuaState lua = new LuaState();
    readonly GameObject go = new GameObject("GameCenter");
    /// <summary>
    /// Captured at construction so Dispose can undo the IPhonePlayer setting; without it, later
    /// tests would run as iOS.
    /// </summary>
    readonly RuntimePlatform platform = Application.platform;

    public GameCenterTests()
    {
        LuaBinder.Bind(lua);
        lua["gc"] = go.AddComponent<IOSGameCenterManager>();
        lua["user"] = System.Environment.UserName;
        // Each call replaces `got` with a new table of all its arguments, so got[1] is always the
        // first value from the latest callback.
        lua.DoString("function rec(...) got = {...} end");
    }

    public void Dispose()
    {
        Application.platform = platform;
        Object.Destroy(go);
        lua.Dispose();
    }

    // The local user stays logged in for the process: only this test logs in, after the
    // not-logged-in answers.
    [Fact]
    public void LuaLogsInReportsAndLoadsRankedScoresOnIos()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        using ConsoleLog log = new ConsoleLog();
        // Before Login, ReportScore and ReportProgress answer false and the first
        // ShowLeaderboardUI logs nothing. Scores 30, 100 and 70 come back from LoadScores highest
        // first, ranked 1 to 3. The last Login, after GameCenterState is cleared, only has to run
        // without error.
        lua.DoString(@"
            gc:ReportScore(5, 'board', rec) assert(got[1] == false)
            gc:ReportProgress('ach', 50, rec) assert(got[1] == false)
            gc:ShowLeaderboardUI()
            assert(gc:isIos() and not gc.GameCenterState)
            gc:Login(rec)
            assert(got[1] == true and got[2] == user and got[3] == '0' and got[4] == false)
            assert(gc.GameCenterState)
            for _, s in ipairs({30, 100, 70}) do got = nil gc:ReportScore(s, 'board', rec) assert(got[1]) end
            scores = {}
            gc:LoadScores('board', function(id, v, rank) scores[#scores + 1] = id .. ':' .. v .. '@' .. rank end)
            assert(table.concat(scores, ',') == '0:100@1,0:70@2,0:30@3', table.concat(scores, ','))
            gc:ReportProgress('ach', 50.5, rec) assert(got[1] == true)
            gc:ShowLeaderboardUI() gc:ShowAchievementsUI()
            gc.GameCenterState = false assert(gc.GameCenterState == false)
            gc:Login(rec)");
        // Splitting on the marker and subtracting one counts its occurrences, so exactly one call
        // was logged: the one made after login.
        Assert.Equal(1, log.Text.Split("Social.ShowLeaderboardUI()").Length - 1);
        Assert.Contains("Social.ShowAchievementsUI()", log.Text);
        Assert.Contains("achievement = Achievement { id = ach, percentCompleted = 50.5 }", log.Text);
    }

    [Fact]
    public void OffIosNothingHappens()
    {
        using ConsoleLog log = new ConsoleLog();
        lua.DoString(@"
            got = nil
            gc:Login(rec) gc:ReportScore(5, 'board', rec) gc:ReportProgress('ach', 1, rec)
            gc:ShowLeaderboardUI() gc:ShowAchievementsUI()
            assert(got == nil and not gc:isIos() and not gc.GameCenterState)");
        Assert.Equal("", log.Text);
    }

    [Theory]
    [InlineData("gc:ReportScore('high', 'board', rec)", "number expected")]
    [InlineData("gc:LoadScores('board', nil)", "function expected")]
    [InlineData("gc.GameCenterState = 1", "boolean expected")]
    public void BindingRefusesWrongArguments(string code, string message)
    {
        // pcall catches the binding's error so its message can be matched. err:find reads the
        // message as a Lua pattern, and the interpolated text must hold no single quote.
        lua.DoString($"local ok, err = pcall(function() {code} end) assert(not ok) assert(err:find('{message}'), err)");
    }
}
