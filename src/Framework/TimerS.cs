using System;
using System.Collections.Generic;
using UnityEngine;

// Calls back after its delay, then, if it repeats, every interval.
public class TimerC
{
    public Entity p_entity;
    public string p_name;
    public float p_interval;
    public bool p_repeat;
    public Action<TimerC> p_callback;
    public float p_time;
    public float p_next;
}

public static class TimerS
{
    private static List<TimerC> m_timers = new List<TimerC>();

    public static TimerC AddComponent(Entity _entity, string _name, float _delay, float _interval, bool _repeat, Action<TimerC> _callback)
    {
        TimerC c = new TimerC();
        c.p_entity = _entity;
        c.p_name = _name;
        c.p_next = _delay;
        c.p_interval = _interval;
        c.p_repeat = _repeat;
        c.p_callback = _callback;
        m_timers.Add(c);
        return c;
    }

    public static void RemoveComponent(TimerC _c)
    {
        m_timers.Remove(_c);
    }

    // Each frame: a timer that is due calls back once; one that does not repeat is then gone.
    public static void Update()
    {
        foreach (TimerC c in m_timers.ToArray())
        {
            c.p_time += Time.deltaTime;
            if (c.p_time < c.p_next || !m_timers.Contains(c))
            {
                continue;
            }
            if (c.p_repeat)
            {
                c.p_next += c.p_interval;
            }
            else
            {
                m_timers.Remove(c);
            }
            c.p_callback(c);
        }
    }
}
