/*
 * Eases values over time and writes them each frame to a transform's position, scale or rotation,
 * to the alpha of its meshes and texts, or only to currentValue for a number tween. The Add
 * methods put a TweenC in a shared list. Each Update advances every tween through its delay, runs
 * Start once to capture the start value and copy materials, then writes the eased value through
 * Write until the tween ends and is dropped. Ease maps linear progress onto the style's curve, and
 * Faded picks which components an alpha tween touches.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public enum TweenedProperty
{
    Position,
    Scale,
    Rotation,
    Alpha
}

public enum TweenStyle
{
    Linear,
    CubicIn,
    CubicOut,
    ExpoOut,
    ExpoInOut,
    ElasticOut,
    BounceOut
}

/// <summary>
/// A value eased from one end to the other over a duration after a delay, written each frame to
/// a transform's property (a number tween has no transform). currentValue holds its latest value;
/// Alpha uses x.
/// </summary>
public class TweenC
{
    public Entity p_entity;
    public TransformC p_TC;
    public TweenedProperty p_property;
    public TweenStyle p_style;
    public Vector3 p_from;
    public Vector3 p_to;
    /// <summary>
    /// When true, Start overwrites p_from with the property's value at that moment; the overload
    /// taking _from clears it.
    /// </summary>
    public bool p_fromCurrent;
    public float p_duration;
    public float p_delay;
    public bool p_local;
    /// <summary>
    /// Counts from creation, delay included, so progress is (p_time - p_delay) / p_duration.
    /// </summary>
    public float p_time;
    /// <summary>
    /// Makes sure Start and the start listeners run only once.
    /// </summary>
    public bool p_started;
    public Vector3 currentValue;
    public List<Action<TweenC>> p_startListeners = new List<Action<TweenC>>();
    public List<Action<TweenC>> p_endListeners = new List<Action<TweenC>>();
    // An alpha tween fades the meshes and texts of the transform (and with p_alphaChildren of
    // everything under it), each mesh on its own copy of its material, on p_alphaShader if set.
    public bool p_alphaChildren;
    public bool p_alphaMeshes = true;
    public bool p_alphaTexts = true;
    public Shader p_alphaShader;
}

public static class TweenS
{
    private static List<TweenC> m_tweens = new List<TweenC>();

    /// <summary>
    /// A tween of the transform's property from _from to _to. A local position tween moves the
    /// local position, else the world position.
    /// </summary>
    public static TweenC AddTransformTween(TransformC _tc, TweenedProperty _property, TweenStyle _style, Vector3 _from, Vector3 _to, float _duration, float _delay, bool _local)
    {
        // Built through the other overload, then p_fromCurrent is cleared so that Start keeps
        // _from.
        TweenC c = AddTransformTween(_tc, _property, _style, _to, _duration, _delay, _local);
        c.p_from = _from;
        c.p_fromCurrent = false;
        return c;
    }

    // From the property's value when the tween starts.
    public static TweenC AddTransformTween(TransformC _tc, TweenedProperty _property, TweenStyle _style, Vector3 _to, float _duration, float _delay, bool _local)
    {
        TweenC c = Add(_tc.p_entity, _style, _to, _duration, _delay);
        c.p_TC = _tc;
        c.p_property = _property;
        c.p_fromCurrent = true;
        c.p_local = _local;
        return c;
    }

    public static TweenC AddTween(Entity _entity, TweenStyle _style, float _from, float _to, float _duration)
    {
        // A number tween keeps its value in x with y and z at zero, has no transform, so Start and
        // Write do nothing for it, and starts without delay.
        TweenC c = Add(_entity, _style, new Vector3(_to, 0f, 0f), _duration, 0f);
        c.p_from = new Vector3(_from, 0f, 0f);
        // Makes the start value readable before the first Update.
        c.currentValue = c.p_from;
        return c;
    }

    private static TweenC Add(Entity _entity, TweenStyle _style, Vector3 _to, float _duration, float _delay)
    {
        TweenC c = new TweenC();
        c.p_entity = _entity;
        c.p_style = _style;
        c.p_to = _to;
        c.p_duration = _duration;
        c.p_delay = _delay;
        m_tweens.Add(c);
        return c;
    }

    public static void AddTweenStartEventListener(TweenC _c, Action<TweenC> _listener)
    {
        _c.p_startListeners.Add(_listener);
    }

    public static void AddTweenEndEventListener(TweenC _c, Action<TweenC> _listener)
    {
        _c.p_endListeners.Add(_listener);
    }

    /// <summary>
    /// Start copies the materials with this shader when the tween begins, so set it before the
    /// delay runs out; the three flags are read again on every Write.
    /// </summary>
    public static void SetTweenAlphaProperties(TweenC _c, bool _children, bool _meshes, bool _texts, Shader _shader)
    {
        _c.p_alphaChildren = _children;
        _c.p_alphaMeshes = _meshes;
        _c.p_alphaTexts = _texts;
        _c.p_alphaShader = _shader;
    }

    public static void RemoveComponent(TweenC _c)
    {
        m_tweens.Remove(_c);
    }

    /// <summary>
    /// Number tweens on the entity go too; as with RemoveComponent, no end listeners are called.
    /// </summary>
    public static void RemoveAllTweensFromEntity(Entity _entity)
    {
        m_tweens.RemoveAll(c => c.p_entity == _entity);
    }

    /// <summary>
    /// Each frame every tween waits out its delay, then starts (its start listeners hear), writes
    /// its eased value, and at its end goes away and its end listeners hear.
    /// </summary>
    public static void Update()
    {
        // Iterates over a snapshot so listeners may add or remove tweens: added ones first run on
        // the next Update, and the Contains check skips any removed earlier in this pass.
        foreach (TweenC c in m_tweens.ToArray())
        {
            if (!m_tweens.Contains(c))
            {
                continue;
            }
            c.p_time += Time.deltaTime;
            if (c.p_time < c.p_delay)
            {
                continue;
            }
            if (!c.p_started)
            {
                c.p_started = true;
                Start(c);
                foreach (Action<TweenC> listener in c.p_startListeners)
                {
                    listener(c);
                }
            }
            // With delay 0.5, duration 2 and p_time 1.5, t = 0.5. A duration of 0 or less goes
            // straight to 1, so the tween ends in the frame it starts, without dividing by zero.
            float t = c.p_duration <= 0f ? 1f : Math.Min(1f, (c.p_time - c.p_delay) / c.p_duration);
            // Unclamped so overshooting styles work: ElasticOut at t = 0.1 eases to 1.25, taking a
            // move from 0 to 10 to 12.5.
            c.currentValue = Vector3.LerpUnclamped(c.p_from, c.p_to, Ease(c.p_style, t));
            Write(c);
            if (t >= 1f)
            {
                // Dropped before its end listeners run, so one of them calling RemoveComponent on
                // it changes nothing, and a tween a listener adds starts on the next Update.
                m_tweens.Remove(c);
                foreach (Action<TweenC> listener in c.p_endListeners)
                {
                    listener(c);
                }
            }
        }
    }

    private static void Start(TweenC _c)
    {
        // A number tween keeps the p_from that AddTween gave it.
        if (_c.p_TC == null)
        {
            return;
        }
        Transform t = _c.p_TC.transform;
        if (_c.p_fromCurrent)
        {
            // Alpha always starts from x = 1, fully opaque, whatever the current alpha is.
            // Rotation is read as localEulerAngles (0 to 360) and lerped per axis, so 350 to 10
            // passes through 180.
            _c.p_from = _c.p_property == TweenedProperty.Position ? (_c.p_local ? t.localPosition : t.position)
                : _c.p_property == TweenedProperty.Scale ? t.localScale
                : _c.p_property == TweenedProperty.Rotation ? t.localEulerAngles : Vector3.one;
        }
        if (_c.p_property == TweenedProperty.Alpha && _c.p_alphaMeshes)
        {
            foreach (Renderer r in Faded<Renderer>(_c))
            {
                // Each renderer gets its own copy, keeping only name, colour and shader, so a
                // shared material and everything else drawn with it are left unfaded.
                Material material = new Material();
                material.name = r.material.name;
                material.color = r.material.color;
                material.shader = _c.p_alphaShader != null ? _c.p_alphaShader : r.material.shader;
                r.material = material;
            }
        }
    }

    private static void Write(TweenC _c)
    {
        if (_c.p_TC == null)
        {
            return;
        }
        Transform t = _c.p_TC.transform;
        Vector3 v = _c.currentValue;
        switch (_c.p_property)
        {
            case TweenedProperty.Position:
                // p_local chooses local or world space here just as in Start.
                if (_c.p_local)
                {
                    t.localPosition = v;
                }
                else
                {
                    t.position = v;
                }
                break;
            case TweenedProperty.Scale:
                t.localScale = v;
                break;
            case TweenedProperty.Rotation:
                // Goes through TransformS so the value is taken as Euler degrees.
                TransformS.SetRotation(_c.p_TC, v);
                break;
            default:
                if (_c.p_alphaMeshes)
                {
                    foreach (Renderer r in Faded<Renderer>(_c))
                    {
                        // Only the alpha channel changes; rgb is carried over from the material
                        // each frame.
                        r.material.color = new Color(r.material.color.r, r.material.color.g, r.material.color.b, v.x);
                    }
                }
                if (_c.p_alphaTexts)
                {
                    foreach (TextMeshPro text in Faded<TextMeshPro>(_c))
                    {
                        text.alpha = v.x;
                    }
                }
                break;
        }
    }

    // The components an alpha tween fades: on the transform's object and its meshes (the
    // children with a renderer), or with p_alphaChildren on everything under it.
    private static List<T> Faded<T>(TweenC _c) where T : Component
    {
        List<T> found = new List<T>();
        // The root call is marked top, so the root's own component counts even without a Renderer
        // and its children are visited.
        Collect(_c.p_TC.transform, _c.p_alphaChildren, true, found);
        return found;
    }

    private static void Collect<T>(Transform _t, bool _all, bool _top, List<T> _found) where T : Component
    {
        T component = _t.gameObject.GetComponent<T>();
        // Below the root, when p_alphaChildren is off, an object counts only if it also has a
        // Renderer, so a child's TextMeshPro fades only then; recursion also stops at the root's
        // direct children.
        if (component != null && (_all || _top || _t.gameObject.GetComponent<Renderer>() != null))
        {
            _found.Add(component);
        }
        if (_all || _top)
        {
            foreach (Transform child in _t.children)
            {
                Collect(child, _all, false, _found);
            }
        }
    }

    // Eases t (0 to 1) in the style's way.
    private static float Ease(TweenStyle _style, float _t)
    {
        switch (_style)
        {
            // At 0.5 this gives 0.125.
            case TweenStyle.CubicIn: return _t * _t * _t;
            // At 0.5 this gives 0.875.
            case TweenStyle.CubicOut: return 1f - (1f - _t) * (1f - _t) * (1f - _t);
            // The formula itself gives 1 - 2^-10, about 0.999, at t = 1, hence the exact 1.
            case TweenStyle.ExpoOut: return _t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * _t);
            case TweenStyle.ExpoInOut:
                if (_t <= 0f || _t >= 1f)
                {
                    return _t <= 0f ? 0f : 1f;
                }
                // The two halves meet at t = 0.5, where both give 0.5.
                return _t < 0.5f ? (float)Math.Pow(2, 20 * _t - 10) / 2 : (2f - (float)Math.Pow(2, -20 * _t + 10)) / 2;
            case TweenStyle.ElasticOut:
                if (_t <= 0f || _t >= 1f)
                {
                    return _t <= 0f ? 0f : 1f;
                }
                // At t = 0.1: 2^-1 × sin(π/6) + 1 = 0.5 × 0.5 + 1 = 1.25, an overshoot.
                return (float)(Math.Pow(2, -10 * _t) * Math.Sin((10 * _t - 0.75) * 2 * Math.PI / 3)) + 1f;
            case TweenStyle.BounceOut:
                // n equals d², so each arm reaches exactly 1 at its band edges, dipping to 0.75,
                // 0.9375 and 0.984375 in between; at t = 1 the last arm gives 1.
                float n = 7.5625f, d = 2.75f;
                if (_t < 1f / d)
                {
                    return n * _t * _t;
                }
                if (_t < 2f / d)
                {
                    _t -= 1.5f / d;
                    return n * _t * _t + 0.75f;
                }
                if (_t < 2.5f / d)
                {
                    _t -= 2.25f / d;
                    return n * _t * _t + 0.9375f;
                }
                _t -= 2.625f / d;
                return n * _t * _t + 0.984375f;
            // Linear, and any other style, returns t as it is.
            default: return _t;
        }
    }
}
