/*
 * Demonstrates DOTween: two cubes each move by (-2, 2, 0) from their start and back forever. One
 * uses the DOMove shortcut and the other a generic getter/setter tween.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Simple tween examples
/// </summary>
public class Basics : MonoBehaviour
{
    public Transform cubeA;
    public Transform cubeB;
    // Use this for initialization
    void Start()
    {
        // Safe mode makes tweens whose target is destroyed get killed quietly instead of throwing.
        // Only errors are logged.
        DOTween.Init(recycleAllByDefault: false, useSafeMode: true, logBehaviour: LogBehaviour.ErrorsOnly);
        //开箱即用
        cubeA.DOMove(new Vector3(-2f, 2f, 0), 1f)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);
        //To Paly
        DOTween.To(() => { return cubeB.position; }, x => cubeB.position = x, new Vector3(-2f, 2f, 0), 1f)
            .SetRelative()
            .SetLoops(-1, LoopType.Yoyo);

    }

}
