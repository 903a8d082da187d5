/*
 * Plays the Basics and Sequences components and a hand-built DOTween sequence frame by frame, then
 * checks positions, rotations and scales at set times. Frames(11) gives 1 s of tween time, because
 * the first frame only creates the tweens.
 */
using DG.Tweening;
using UnityEngine;
using Xunit;

public class TweenTests : System.IDisposable
{
    readonly GameObject go = new GameObject("tweens"), a = new GameObject("a"), b = new GameObject("b");

    public void Dispose()
    {
        Object.Destroy(go);
        Object.Destroy(a);
        Object.Destroy(b);
    }

    // Plays n frames of 0.1 s. The frame that calls Start only makes the tweens: their time counts from the next.
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
            Host.Frame(0.1f);
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 1e-3);
        Assert.Equal(expected.y, actual.y, 1e-3);
        Assert.Equal(expected.z, actual.z, 1e-3);
    }

    [Fact]
    public void BasicsMovesBothCubesByTheOffsetAndBackForever()
    {
        Basics basics = go.AddComponent<Basics>();
        basics.cubeA = a.transform;
        basics.cubeB = b.transform;
        a.transform.position = new Vector3(1, 0, 3);
        b.transform.position = new Vector3(0, -1, 0);
        // At 1 s each cube has moved by (-2, 2, 0). At 1.5 s cube a is halfway back, and at 2 s
        // both are at the start. Three seconds later both are at the far end again.
        Frames(11);
        Near(new Vector3(-1, 2, 3), a.transform.position);
        Near(new Vector3(-2, 1, 0), b.transform.position);
        Frames(5);
        Near(new Vector3(0, 1, 3), a.transform.position);
        Frames(5);
        Near(new Vector3(1, 0, 3), a.transform.position);
        Near(new Vector3(0, -1, 0), b.transform.position);
        Frames(30);
        Near(new Vector3(-1, 2, 3), a.transform.position);
        Near(new Vector3(-2, 1, 0), b.transform.position);
    }

    [Fact]
    public void SequencesRunsItsPartsInPlaceThenBackAndStopsAfterFourLoops()
    {
        go.AddComponent<Sequences>().target = a.transform;
        a.transform.position = new Vector3(1, 5, 3);
        // At 1 s the position is (3, 2, 3), the yaw is 135 and the scale is unchanged. At 2 s x
        // reaches 5 and the y scale 0.2, and at 2.5 s they are at 4 and 0.6. After 65 more frames
        // everything rests at its start.
        Frames(11);
        Near(new Vector3(3, 2, 3), a.transform.position);
        Near(new Vector3(0, 135, 0), a.transform.eulerAngles);
        Near(new Vector3(1, 1, 1), a.transform.localScale);
        Frames(10);
        Near(new Vector3(5, 2, 3), a.transform.position);
        Near(new Vector3(1, 0.2f, 1), a.transform.localScale);
        Frames(5);
        Near(new Vector3(4, 2, 3), a.transform.position);
        Near(new Vector3(1, 0.6f, 1), a.transform.localScale);
        Frames(65);
        Near(new Vector3(1, 5, 3), a.transform.position);
        Near(new Vector3(0, 0, 0), a.transform.eulerAngles);
        Near(new Vector3(1, 1, 1), a.transform.localScale);
    }

    [Fact]
    public void AppendedTweensOnOneValueChainForthAndBack()
    {
        DOTween.Sequence().Append(a.transform.DOMoveX(1, 1)).Append(a.transform.DOMoveX(3, 1)).SetLoops(2, LoopType.Yoyo);
        // A zero-length frame passes the creation frame, so 15 frames are 1.5 s. That is halfway
        // through the 1-to-3 tween, giving x = 2. At 3.5 s the yoyo has reversed the second tween
        // and is halfway back along the first, giving x = 0.5.
        Host.Frame(0);
        Frames(15);
        Assert.Equal(2, a.transform.position.x, 1e-3);
        Frames(20);
        Assert.Equal(0.5, a.transform.position.x, 1e-3);
    }
}
