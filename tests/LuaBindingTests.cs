/*
 * Checks the Lua wrappers for GameObjectEvent, DragEvent and ThreeDTouch. Lua assigns functions to
 * the *Action members, and the C# pointer handlers or calls made from Lua must fire them in order.
 * One PointerEventData is published as `data` so handlers can check the argument they receive. The
 * refusal tests run bad calls under pcall and then check that nothing was left set. The last test
 * shows that an error raised after a coroutine yield comes back through coroutine.resume.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class LuaBindingTests : System.IDisposable
{
    readonly LuaState lua = new LuaState();
    readonly GameObject go = new GameObject("lua");
    readonly PointerEventData data = new PointerEventData();

    public LuaBindingTests()
    {
        LuaBinder.Bind(lua);
        lua["data"] = data;
    }

    public void Dispose()
    {
        Object.Destroy(go);
        lua.Dispose();
    }

    [Fact]
    public void LuaSetsReadsAndFiresGameObjectEventActions()
    {
        GameObjectEvent e = go.AddComponent<GameObjectEvent>();
        GameObjectEvent other = new GameObject("other").AddComponent<GameObjectEvent>();
        lua["ev"] = e;
        lua["other"] = other;
        // Reading an Action back gives a value equal to the assigned function, different Actions
        // compare unequal, and tostring names the component type.
        lua.DoString(@"
            log = {}
            for _, n in ipairs({'Click', 'Down', 'Enter', 'Exit', 'Up'}) do
              ev[n .. 'Action'] = function() log[#log + 1] = n end
            end
            clicked = ev.ClickAction
            assert(ev.ClickAction == clicked and ev.UpAction ~= clicked)
            assert(ev ~= other and ev == ev)
            assert(tostring(ev):find('GameObjectEvent'))");
        // Firing from C# in the order Down, Up, Enter, Exit, then Click once through the Lua
        // method and once through the saved function, yields the expected log with Click twice.
        e.OnPointerDown(data);
        e.OnPointerUp(data);
        e.OnPointerEnter(data);
        e.OnPointerExit(data);
        lua.DoString("ev:OnPointerClick(data) clicked()");
        lua.DoString("assert(table.concat(log, ',') == 'Down,Up,Enter,Exit,Click,Click', table.concat(log, ','))");

        Object.Destroy(e.gameObject);
        Object.Destroy(other.gameObject);
        // After Destroy, the two wrappers compare equal and a destroyed component pushed into Lua
        // reads as nil.
        lua["destroyed"] = e;
        lua.DoString("assert(ev == other) assert(destroyed == nil)");
    }

    [Fact]
    public void LuaSetsClearsAndFiresDragEventActions()
    {
        DragEvent e = go.AddComponent<DragEvent>();
        lua["ev"] = e;
        lua["cam"] = new GameObject("cam").AddComponent<Camera>();
        // Each drag handler asserts that it got the same `data` object. IsRaycastLocationValid
        // returns the isRaycastLocationValid member, true by default, whether the camera is given
        // or nil, and it accepts a table with x and y as the Vector2.
        lua.DoString(@"
            log = {}
            for _, n in ipairs({'Begin', 'Drag', 'End', 'Click'}) do
              ev[n .. 'Action'] = function(d) assert(d == data) log[#log + 1] = n end
            end
            assert(ev.isRaycastLocationValid and ev:IsRaycastLocationValid({x = 1, y = 2}, cam))
            ev.isRaycastLocationValid = false
            assert(not ev:IsRaycastLocationValid({x = 1, y = 2}, nil))
            ev:OnBeginDrag(data) ev:OnDrag(data)");
        e.OnEndDrag(data);
        e.OnPointerClick(data);
        // Assignments from Lua reach the C# fields: the flag is false, nil clears ClickAction, and
        // EndAction stays set.
        lua.DoString("assert(table.concat(log, ',') == 'Begin,Drag,End,Click') ev.ClickAction = nil");
        Assert.False(e.isRaycastLocationValid);
        Assert.Null(e.ClickAction);
        Assert.NotNull(e.EndAction);
    }

    [Fact]
    public void ThreeDTouchHardPressCallsTheLuaHandlerAndSuppressesTheClick()
    {
        ThreeDTouch touch = go.AddComponent<ThreeDTouch>();
        lua.DoString("clicks, presses = 0, 0 function click() clicks = clicks + 1 end function press() presses = presses + 1 end");
        touch.setTouchHandle(lua.GetFunction("click"), lua.GetFunction("press"), true);
        Input.touchPressureSupported = true;
        // A pressure of 0.5 out of 1 held for one frame does not count as a hard press, so the
        // click reaches `click`.
        Input.touches = new[] { new Touch { pressure = 0.5f, maximumPossiblePressure = 1 } };
        try
        {
            touch.OnPointerDown(data);
            Host.Frame(0.02f);
            touch.OnPointerClick(data);
            lua.DoString("assert(clicks == 1 and presses == 0)");

            using ConsoleLog log = new ConsoleLog();
            touch.OnPointerDown(data);
            // Raising the pressure to 0.8 after the down and playing two frames makes it a hard
            // press. `press` fires once, Handheld.Vibrate is logged, and the following click adds
            // nothing to `clicks`.
            Input.touches = new[] { new Touch { pressure = 0.8f, maximumPossiblePressure = 1 } };
            Host.Frame(0.02f);
            Host.Frame(0.02f);
            touch.OnPointerClick(data);
            lua.DoString("assert(clicks == 1 and presses == 1)");
            Assert.Contains("Handheld.Vibrate()", log.Text);
        }
        finally
        {
            // Input settings persist between tests, so pressure support is switched off even if an
            // assertion fails.
            Input.touchPressureSupported = false;
        }
    }

    /// <summary>
    /// Each case gives a word its error must contain. Calling with a dot passes ev as the only
    /// argument, and a GameObjectEvent is refused where PointerEventData is expected.
    /// </summary>
    [Theory]
    [InlineData("ev.OnPointerClick(ev)", "arguments")]
    [InlineData("ev:OnPointerClick(ev)", "PointerEventData expected")]
    [InlineData("drag.isRaycastLocationValid = 1", "boolean expected")]
    [InlineData("ev.ClickAction = 5", "function expected")]
    [InlineData("drag:IsRaycastLocationValid(5, nil)", "Vector2 expected")]
    [InlineData("ev.Missing = 1", "does not exist")]
    public void WrapsRefuseWrongArgumentsAsLuaErrors(string code, string message)
    {
        lua["ev"] = go.AddComponent<GameObjectEvent>();
        lua["drag"] = go.AddComponent<DragEvent>();
        lua.DoString($"local ok, err = pcall(function() {code} end) assert(not ok) assert(err:find('{message}'), err)");
        // ClickAction is still nil after every refusal, including the refused assignment of 5.
        lua.DoString("assert(ev.ClickAction == nil)");
    }

    [Fact]
    public void RefusalsInsideACoroutineAcrossAYieldLeaveTheProcessAlive()
    {
        lua["ev"] = go.AddComponent<GameObjectEvent>();
        // Inside the coroutine, pcall catches the first refusal and the coroutine yields true
        // because ClickAction stayed nil. The second resume hits the same refusal unprotected, so
        // resume returns false with a message naming PointerEventData.
        lua.DoString(@"
            local co = coroutine.create(function()
              assert(not pcall(ev.OnPointerClick, ev))
              coroutine.yield(ev.ClickAction == nil)
              ev:OnPointerClick(ev)
            end)
            assert(select(2, coroutine.resume(co)))
            local ok, err = coroutine.resume(co)
            assert(not ok and err:find('PointerEventData'), err)");
    }
}
