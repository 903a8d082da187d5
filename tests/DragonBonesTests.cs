/*
 * Checks the Lua bindings of the DragonBones types: LuaBinder registers them on a LuaState, and
 * Lua scripts then call a BaseFactory, a WorldClock, an armature's slots and a
 * UnityEventDispatcher. Lua asserts inside the scripts, and C# asserts then read back the results.
 * The constructor parses one skeleton file through Lua and builds the body armature in C#,
 * exposing its two slots as head and hit, so every test starts from that state on a fresh
 * instance. The theory runs bad calls under pcall and matches the error text.
 */
using System;
using System.Collections.Generic;
using DragonBones;
using LuaInterface;
using Xunit;

public class DragonBonesTests : IDisposable
{
    /// <summary>
    /// Two armatures: body has slots head and hit (hit at x 100), a default skin, an alt skin that
    /// covers only head, and a walk animation; prop has one head slot showing hat and an idle
    /// animation. The hit display is a 10 by 4 bounding box.
    /// </summary>
    const string Json = @"{'name':'hero','armature':[{'name':'body','slot':[{'name':'head'},{'name':'hit','x':100}],
    'skin':[{'name':'default','slot':[{'name':'head','display':[{'name':'head_a'},{'name':'head_b'}]},
    {'name':'hit','display':[{'name':'box','type':'boundingBox','width':10,'height':4}]}]},
    {'name':'alt','slot':[{'name':'head','display':[{'name':'head_c'}]}]}],'animation':[{'name':'walk'}]},
    {'name':'prop','animation':[{'name':'idle'}],'slot':[{'name':'head'}],'skin':[{'name':'default','slot':[{'name':'head','display':[{'name':'hat'}]}]}]}]}";

    readonly LuaState lua = new LuaState();
    readonly BaseFactory factory = new BaseFactory();
    readonly Armature arm;

    public DragonBonesTests()
    {
        LuaBinder.Bind(lua);
        lua["f"] = factory;
        lua["json"] = Json;
        lua.DoString("f:ParseDragonBonesData(json)");
        // Built in C# from the data parsed by Lua, with the default skin, so head first shows
        // head_a.
        arm = factory.BuildArmature("body");
        lua["arm"] = arm;
        // Slots keep the order of the JSON: index 0 is head, index 1 is hit.
        lua["head"] = arm.slots[0];
        lua["hit"] = arm.slots[1];
    }

    public void Dispose() => lua.Dispose();

    [Fact]
    public void LuaAdvancesAWorldClockAndWhatItHolds()
    {
        // Worked numbers: the parent starts at -1 and steps 1.5 * 2 = 3 to reach 2. The child gets
        // the parent's scaled step times its own scale, 3 * 0.5 = 1.5, so 10 becomes 11.5. Once
        // removed, the child stays at 11.5 while the parent adds 2.
        lua.DoString(@"
        local clock, child = DragonBones.WorldClock.New(), DragonBones.WorldClock.New(10)
        assert(clock.time == -1 and child.time == 10 and clock.timeScale == 1)
        clock:Add(child) clock.timeScale = 2 child.timeScale = 0.5
        clock:AdvanceTime(1.5)
        assert(clock.time == 2 and child.time == 11.5 and clock:Contains(child))
        clock:Remove(child) clock:AdvanceTime(1)
        assert(clock.time == 4 and child.time == 11.5 and not clock:Contains(child))
        clock:Add(child) clock:Clear() clock.time = 0
        assert(not clock:Contains(child) and clock.time == 0)");
    }

    [Fact]
    public void LuaParsesKeepsAndBuildsThroughTheFactory()
    {
        lua["atlas"] = new Dictionary<string, object> { ["name"] = "ui", ["imagePath"] = "ui.png", ["SubTexture"] = new List<object> { new Dictionary<string, object> { ["name"] = "head_a" } } };
        lua["textures"] = new List<object> { "tex2" };
        lua["other"] = new BaseFactory();
        // Parsing under a new name gives a new data object rather than the kept one. prop lies in
        // another data set and is found by a name it does not carry only once autoSearch is on.
        // Assigning _dragonBones makes this factory share the other factory's clock.
        lua.DoString(@"
        local data = f:GetDragonBonesData('hero')
        assert(data and f:ParseDragonBonesData(json, 'copy') ~= data)
        f:ParseDragonBonesData(json, 'big', 2)
        f:AddDragonBonesData(data, 'again') f:AddDragonBonesData(data)
        assert(f:GetDragonBonesData('again') == data)
        f:RemoveDragonBonesData('again') f:RemoveDragonBonesData('copy', true)
        assert(not f:GetDragonBonesData('copy'))
        assert(f:GetArmatureData('prop') and not f:GetArmatureData('prop', 'none'))
        f.autoSearch = true
        assert(f:GetArmatureData('prop', 'none'))
        assert(f:BuildArmature('body') and f:BuildArmature('body', 'hero') and not f:BuildArmature('none'))
        assert(f:BuildArmature('body', 'hero', 'alt') and f:BuildArmature('body', 'hero', 'alt', 'ui'))
        local ui = f:ParseTextureAtlasData(atlas, 'tex1')
        f:ParseTextureAtlasData(atlas, 'tex1', 'small') f:ParseTextureAtlasData(atlas, 'tex1', 'half', 0.5)
        f:AddTextureAtlasData(ui, 'more') f:AddTextureAtlasData(ui)
        f:UpdateTextureAtlasData('ui', textures)
        f:RemoveTextureAtlasData('small') f:RemoveTextureAtlasData('half', false)
        assert(f:GetTextureAtlasData('ui') and not f:GetTextureAtlasData('half'))
        f.clock:AdvanceTime(2)
        assert(f.clock.time == 2 and f:GetAllDragonBonesData() and f:GetAllTextureAtlasData())
        f._dragonBones = other._dragonBones
        assert(f.clock == other.clock)");
        // 100 from the JSON times the scale of 2 given to big.
        Assert.Equal(200, factory.GetArmatureData("body", "big").slots[1].x);
        // again and copy were removed, leaving hero and big in the order they were added.
        Assert.Equal(new[] { "hero", "big" }, factory.GetAllDragonBonesData().Keys);
        List<TextureAtlasData> ui = factory.GetTextureAtlasData("ui");
        // The ui name holds two atlas entries, the parsed one and the one added again without a
        // name, and the update gives both the single texture in the list.
        Assert.Equal(new object[] { "tex2", "tex2" }, ui.ConvertAll(a => a.texture));
        // textures lists the SubTexture names from the atlas.
        Assert.Equal(new[] { "head_a" }, ui[0].textures);
        // Clear(false) drops the parsed data; the later Clear() uses the default argument.
        lua.DoString("f:Clear(false) assert(not f:GetDragonBonesData('hero')) f:Clear()");
    }

    [Fact]
    public void LuaReplacesDisplaysSkinsAndAnimations()
    {
        lua["alt"] = arm.armatureData.skins["alt"];
        lua["box"] = arm.slots[1].rawDisplayDatas[0];
        lua["prop"] = factory.GetArmatureData("prop");
        lua["body"] = arm.armatureData;
        lua["none"] = new ArmatureData();
        lua["exclude"] = new List<string> { "head" };
        // From the hat step on, head's display index stays 1. ReplaceDisplay with index 2 grows
        // the list so that index 2 shows the box. The alt skin lists only head_c for head, so
        // index 2 then shows nothing, while hit, which alt does not cover, keeps its box until the
        // override flag clears it. With head excluded, the call answers false. An empty
        // ArmatureData has no animation to give, so that replacement fails.
        lua.DoString(@"
        assert(head.display == 'head_a')
        assert(f:ReplaceSlotDisplay('hero', 'body', 'head', 'head_b', head) and head.display == 'head_b')
        assert(f:ReplaceSlotDisplay('hero', 'prop', 'head', 'hat', head, 1) and not f:ReplaceSlotDisplay('hero', 'body', 'head', 'hat', head))
        head.displayIndex = 1 assert(head.display == 'hat')
        assert(f:ReplaceSlotDisplayList('hero', 'body', 'head', head) and head.display == 'head_b')
        assert(not f:ReplaceSlotDisplayList('hero', 'body', 'none', head))
        f:ReplaceDisplay(head, box) assert(head.display == 'box' and head.boundingBoxData)
        f:ReplaceDisplay(head, box, 2) head.displayIndex = 2 assert(head.display == 'box')
        assert(f:ReplaceSkin(arm, alt) and head.display == nil and hit.display == 'box')
        head.displayIndex = 0 assert(head.display == 'head_c')
        assert(f:ReplaceSkin(arm, alt, true) and hit.display == nil)
        assert(not f:ReplaceSkin(arm, alt, true, exclude))
        assert(not f:ReplaceAnimation(arm, none) and f:ReplaceAnimation(arm, prop) and f:ReplaceAnimation(arm, body, false))");
        // prop's idle replaced the animations, then body's walk was added with the override flag
        // false, so idle stays first.
        Assert.Equal(new[] { "idle", "walk" }, arm.animations);
    }

    [Fact]
    public void LuaUsesASlotAndItsBoundingBox()
    {
        Point a = new Point(), b = new Point(), n = new Point();
        (lua["a"], lua["b"], lua["n"]) = (a, b, n);
        // Before UpdateTransformAndMatrix, hit contains no point. The 10 by 4 box around x 100
        // spans x 95 to 105 and y -2 to 2. IntersectsSegment gives 0 for no crossing, 1 for the
        // segment from 80 that ends inside, 2 for the one from 100 that leaves, and 3 for one that
        // crosses two sides, filling the points passed in.
        lua.DoString(@"
        assert(hit.name == 'hit' and hit.visible and hit.slotData and hit.rawDisplay == nil)
        hit.visible = false hit.displayController = 'walk' hit.childArmature = arm hit.display = 'sprite'
        hit.displayList = hit.displayList hit.rawDisplayDatas = hit.rawDisplayDatas
        assert(not hit.visible and hit.displayController == 'walk' and hit.display == 'sprite' and hit.childArmature == arm)
        assert(not hit:ContainsPoint(100, 0))
        hit:UpdateTransformAndMatrix()
        assert(hit:ContainsPoint(104, -2) and not hit:ContainsPoint(106, 0) and not head:ContainsPoint(0, 0))
        assert(hit:IntersectsSegment(0, 0, 10, 0) == 0 and head:IntersectsSegment(0, 0, 10, 0, a) == 0)
        assert(hit:IntersectsSegment(80, 0, 100, 0, a) == 1 and hit:IntersectsSegment(100, 0, 120, 0, a, b) == 2)
        assert(hit:IntersectsSegment(100, -10, 100, 10, a, b, n) == 3)");
        // The vertical segment from (100, -10) to (100, 10) meets the box at y -2 and then at y 2.
        Assert.Equal((100f, -2f, 100f, 2f), (a.x, a.y, b.x, b.y));
        // The normals come back as angles in radians: -π/2 at the first crossing and π/2 at the
        // second.
        Assert.Equal((-MathF.PI / 2, MathF.PI / 2), (n.x, n.y));
        // Moving the origin has no effect until InvalidUpdate: the next update still places the
        // box at x 100, and only after InvalidUpdate does it move to x 50.
        arm.slots[1].origin.x = 50;
        lua.DoString(@"
        hit:UpdateTransformAndMatrix() assert(hit:ContainsPoint(100, 0))
        hit:InvalidUpdate() hit:UpdateTransformAndMatrix() assert(hit:ContainsPoint(50, 0) and not hit:ContainsPoint(100, 0))");
    }

    [Fact]
    public void LuaListensToADispatcherUntilItRemovesTheListener()
    {
        var go = new UnityEngine.GameObject("armature");
        // The dispatcher is a component, so it needs a GameObject, which is destroyed at the end
        // of the test.
        lua["dispatcher"] = go.AddComponent<UnityEventDispatcher<EventObject>>();
        lua["ev"] = new EventObject();
        // Nothing listens for complete, so it adds nothing; after removal start is no longer
        // heard, which leaves one entry.
        lua.DoString(@"
        heard = {}
        local function listener(type, e) assert(e == ev) heard[#heard + 1] = type end
        dispatcher:AddEventListener('start', listener)
        assert(dispatcher:HasEventListener('start') and not dispatcher:HasEventListener('complete'))
        dispatcher:DispatchEvent('start', ev) dispatcher:DispatchEvent('complete', ev)
        dispatcher:RemoveEventListener('start', listener)
        dispatcher:DispatchEvent('start', ev)
        assert(#heard == 1 and heard[1] == 'start' and not dispatcher:HasEventListener('start'))");
        UnityEngine.Object.Destroy(go);
    }

    /// <summary>
    /// Wrong argument counts must raise an error mentioning arguments, or ctor for the constructor;
    /// writing a read-only property must raise one that says read-only.
    /// </summary>
    [Theory]
    [InlineData("DragonBones.WorldClock.New(1, 2)", "ctor")]
    [InlineData("f:ParseDragonBonesData()")]
    [InlineData("f:ParseTextureAtlasData(nil)")]
    [InlineData("f:Clear(true, 1)")]
    [InlineData("f:BuildArmature()")]
    [InlineData("f:ReplaceSlotDisplayList('a', 'b', 'c')")]
    [InlineData("f:ReplaceSkin(arm)")]
    [InlineData("hit:IntersectsSegment(1, 2, 3)")]
    [InlineData("f.clock = f.clock", "read%-only")]
    [InlineData("hit.name = 'x'", "read%-only")]
    public void WrapsRefuseCountsTheyDoNotOfferAndReadOnlyProperties(string code, string message = "arguments")
    {
        // The percent sign escapes the hyphen, which is a pattern character in Lua's find.
        lua.DoString($"local ok, err = pcall(function() {code} end) assert(not ok and err:find('{message}'), err)");
    }
}
