/*
 * Forwards EffectPlayEnd animation events and their integer to action, if one is set.
 */
using UnityEngine;
using System;

public class AnimationEvent : MonoBehaviour
{
    public Action<int> action = null;
    public void EffectPlayEnd(int type)
    {
        if (action != null)
        {
            action(type);
        }
    }
}
