/*
 * Shares cached yield instructions across all coroutines so the same wait object is reused instead
 * of being allocated on every yield. Wait times are cached per distinct float value.
 */
using System.Collections.Generic;
using UnityEngine;
public static class Yielders
{
    static Dictionary<float, WaitForSeconds> _timeInterval = new Dictionary<float, WaitForSeconds>();
    static WaitForEndOfFrame _endOfFrame = new WaitForEndOfFrame();

    static WaitForFixedUpdate _fixedUpdate = new WaitForFixedUpdate();

    public static WaitForEndOfFrame EndOfFrame
    {
        get { return _endOfFrame; }
    }
    public static WaitForSeconds Get(float seconds)
    {
        // Keys match on exact float equality: Get(10f) twice returns one shared instance, while a
        // slightly different value such as 10.0001f adds a new entry.
        if (!_timeInterval.ContainsKey(seconds))
            _timeInterval.Add(seconds, new WaitForSeconds(seconds));
        return _timeInterval[seconds];
    }
    public static WaitForFixedUpdate FixedUpdate
    {
        get { return _fixedUpdate; }
    }
}
