using System;
using UnityEngine;

/// <summary>
/// A repeating countdown that survives restarts. The next deadline is saved in
/// PlayerPrefs[prefsKey] as DateTime.ToBinary().ToString(). Each time a period passes, onElapsed
/// gets the number of periods passed, including those passed while the game was closed, and the
/// next deadline is saved. A counter whose key is not saved yet starts a period at its creation; its
/// key is saved only by ResetTimeSpan or when a period passes, so an unsaved key means no period
/// was ever started or finished.
/// </summary>
public class CounterRegen : MonoBehaviour
{
    private string prefsKey;
    private TimeSpan period;
    private Action<int> onElapsed;
    private Action<TimeSpan> onTick;
    private DateTime deadline;
    private float timeToTick;

    /// <summary>
    /// Makes a counter from DataController's counter prefab, under parent; without one it outlives
    /// scene loads (an owner kept across scenes keeps its timer) and stops with its owner.
    /// </summary>
    public static CounterRegen CreateACounter(string prefsKey, TimeSpan period, Action<int> onElapsed, Transform parent)
    {
        CounterRegen counter = DataController.Instance.GetCounter();
        counter.gameObject.name = "CounterRegen " + prefsKey;
        if (parent != null) counter.transform.SetParent(parent, false);
        else DontDestroyOnLoad(counter.gameObject);
        counter.gameObject.SetActive(true);
        counter.Init(prefsKey, period, onElapsed);
        return counter;
    }

    void Init(string key, TimeSpan span, Action<int> elapsed)
    {
        prefsKey = key;
        period = span;
        onElapsed = elapsed;
        deadline = PlayerPrefs.HasKey(prefsKey)
            ? DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(prefsKey)))
            : DateTime.Now + period;
    }

    /// <summary>
    /// Calls onTick with the remaining time about once a second, and once at once.
    /// </summary>
    public void CreateShowTime(Action<TimeSpan> onTick)
    {
        this.onTick = onTick;
        timeToTick = 1f;
        Tick();
    }

    /// <summary>
    /// Starts a full period from now and saves it.
    /// </summary>
    public void ResetTimeSpan()
    {
        deadline = DateTime.Now + period;
        SaveDeadline();
        Tick();
    }

    /// <summary>
    /// Time left until the next period ends.
    /// </summary>
    public TimeSpan GetRemainTime()
    {
        return deadline - DateTime.Now;
    }

    void Update()
    {
        if (IsCallerGone())
        {
            Destroy(gameObject);
            return;
        }

        DateTime now = DateTime.Now;
        if (now >= deadline)
        {
            int periods = 1 + (int)((now - deadline).Ticks / period.Ticks);
            deadline = deadline + TimeSpan.FromTicks(period.Ticks * periods);
            SaveDeadline();
            if (onElapsed != null) onElapsed(periods);
            Tick();
        }

        timeToTick -= Time.unscaledDeltaTime;
        if (timeToTick <= 0f)
        {
            timeToTick += 1f;
            if (timeToTick <= 0f) timeToTick = 1f;
            Tick();
        }
    }

    void Tick()
    {
        if (onTick != null) onTick(GetRemainTime());
    }

    /// <summary>
    /// A counter whose owner component was destroyed stops with it.
    /// </summary>
    bool IsCallerGone()
    {
        UnityEngine.Object owner = onElapsed != null ? onElapsed.Target as UnityEngine.Object : null;
        if (ReferenceEquals(owner, null) && onTick != null) owner = onTick.Target as UnityEngine.Object;
        if (ReferenceEquals(owner, null)) return false;
        return owner == null;
    }

    void SaveDeadline()
    {
        PlayerPrefs.SetString(prefsKey, deadline.ToBinary().ToString());
        PlayerPrefs.Save();
    }
}
