/*
 * Tests the UI event components by calling their pointer and drag handlers directly, as an input
 * module would, and recording in a list which action each call ran. xUnit builds a new instance
 * for each test, so each test gets its own GameObject, event data and list, and Dispose destroys
 * the GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class EventComponentTests : System.IDisposable
{
    readonly GameObject go = new GameObject("ui");
    readonly PointerEventData data = new PointerEventData();
    readonly List<string> log = new List<string>();

    public void Dispose() => Object.Destroy(go);

    [Fact]
    public void GameObjectEventCallsEachAction()
    {
        GameObjectEvent e = go.AddComponent<GameObjectEvent>();
        e.ClickAction = () => log.Add("click");
        e.DownAction = () => log.Add("down");
        e.EnterAction = () => log.Add("enter");
        e.ExitAction = () => log.Add("exit");
        e.UpAction = () => log.Add("up");
        ((IPointerDownHandler)e).OnPointerDown(data);
        ((IPointerUpHandler)e).OnPointerUp(data);
        ((IPointerClickHandler)e).OnPointerClick(data);
        ((IPointerEnterHandler)e).OnPointerEnter(data);
        ((IPointerExitHandler)e).OnPointerExit(data);
        // The list follows the call order, so each handler ran its own action exactly once.
        Assert.Equal(new[] { "down", "up", "click", "enter", "exit" }, log);
    }

    [Fact]
    public void DragEventHandsOnTheEventDataAndAnswersTheRaycastFilter()
    {
        DragEvent e = go.AddComponent<DragEvent>();
        // Each action checks that it received the very PointerEventData passed in; any other
        // object logs a question mark.
        e.BeginAction = d => log.Add(d == data ? "begin" : "?");
        e.DragAction = d => log.Add(d == data ? "drag" : "?");
        e.EndAction = d => log.Add(d == data ? "end" : "?");
        e.ClickAction = d => log.Add(d == data ? "click" : "?");
        ((IBeginDragHandler)e).OnBeginDrag(data);
        ((IDragHandler)e).OnDrag(data);
        ((IEndDragHandler)e).OnEndDrag(data);
        ((IPointerClickHandler)e).OnPointerClick(data);
        Assert.Equal(new[] { "begin", "drag", "end", "click" }, log);
        ICanvasRaycastFilter filter = e;
        // The filter answers with the isRaycastLocationValid field, which is true until it is set
        // to false.
        Assert.True(filter.IsRaycastLocationValid(Vector2.zero, null));
        e.isRaycastLocationValid = false;
        Assert.False(filter.IsRaycastLocationValid(Vector2.zero, null));
    }

    [Fact]
    public void HandlersWithoutActionsDoNothing()
    {
        GameObjectEvent g = go.AddComponent<GameObjectEvent>();
        DragEvent d = go.AddComponent<DragEvent>();
        // The test passes as long as no handler throws while its actions are left null.
        g.OnPointerClick(data); g.OnPointerDown(data); g.OnPointerEnter(data); g.OnPointerExit(data); g.OnPointerUp(data);
        d.OnBeginDrag(data); d.OnDrag(data); d.OnEndDrag(data); d.OnPointerClick(data);
        go.AddComponent<QuickExit>().OnPointerClick(data);
        go.AddComponent<AnimationEvent>().EffectPlayEnd(1);
    }

    [Fact]
    public void QuickExitClickCallsItsAction()
    {
        QuickExit q = go.AddComponent<QuickExit>();
        q.action = () => log.Add("exit");
        ((IPointerClickHandler)q).OnPointerClick(data);
        Assert.Equal(new[] { "exit" }, log);
    }

    [Fact]
    public void ScrollRectOperationActsOnlyWhenTheDragEndsAtTheBottom()
    {
        ScrollRect scroll = go.AddComponent<ScrollRect>();
        ScrollRectOperation op = go.AddComponent<ScrollRectOperation>();
        op.action = () => log.Add("bottom");
        // A vertical position of 0.4 lies above the bottom, so ending the drag there runs nothing.
        scroll.normalizedPosition = new Vector2(0, 0.4f);
        ((IEndDragHandler)op).OnEndDrag(data);
        Assert.Empty(log);
        scroll.normalizedPosition = new Vector2(0, 0);
        op.OnEndDrag(data);
        // Past the bottom, as at -0.1, counts too: the action runs at 0 and below.
        scroll.normalizedPosition = new Vector2(0, -0.1f);
        op.OnEndDrag(data);
        Assert.Equal(new[] { "bottom", "bottom" }, log);
    }

    [Fact]
    public void AnimationEventHandsOnTheType()
    {
        AnimationEvent a = go.AddComponent<AnimationEvent>();
        a.action = type => log.Add("effect " + type);
        // The integer given to EffectPlayEnd reaches the action unchanged.
        a.EffectPlayEnd(3);
        Assert.Equal(new[] { "effect 3" }, log);
    }
}
