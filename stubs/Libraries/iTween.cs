// Stand-in for the iTween tweening library: Hash plus ScaleTo, MoveTo and RotateTo, each run by a
// component added to the target that advances with the scaled Time.deltaTime and removes itself
// when done.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One running tween on its target. A new tween of the same kind on the same object replaces the
/// running one; the start value is taken at the tween's first Update, and the end value is set
/// exactly when the duration is reached.
/// </summary>
public class iTween : MonoBehaviour
{
    private enum Kind
    {
        Scale,
        Move,
        Rotate
    }

    // Allows for the float sums of Time.deltaTime against the same wait in a coroutine.
    private const float EndTolerance = 0.0001f;

    private Kind kind;
    private Vector3 from;
    private Vector3 to;
    private Vector3 requested;
    private float duration;
    private float speed;
    private bool useSpeed;
    private bool isLocal;
    private string easeType;
    private float elapsed;
    private bool started;
    private bool stopped;

    /// <summary>
    /// Pairs up name, value, name, value... into a Hashtable whose keys compare without case. A
    /// trailing name without a value is ignored.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>
    /// Tweens transform.localScale to "scale" (Vector3).
    /// </summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale, "scale");
    }

    /// <summary>
    /// Tweens transform.position, or transform.localPosition when "islocal" is true, to "position"
    /// (Vector3).
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move, "position");
    }

    /// <summary>
    /// Tweens transform.eulerAngles, or transform.localEulerAngles when "islocal" is true, to
    /// "rotation" (Euler angles, Vector3), each axis the short way round.
    /// </summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate, "rotation");
    }

    private static void Launch(GameObject target, Hashtable args, Kind kind, string valueKey)
    {
        object value = args[valueKey];
        if (!(value is Vector3))
        {
            throw new ArgumentException("iTween: \"" + valueKey + "\" must be a Vector3.");
        }

        foreach (iTween other in target.GetComponents<iTween>())
        {
            if (other.kind == kind && !other.stopped)
            {
                other.Stop();
            }
        }

        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.requested = (Vector3)value;
        tween.to = tween.requested;
        tween.isLocal = ToBool(args["islocal"], false);
        object ease = args["easetype"];
        tween.easeType = ease == null ? "linear" : ease.ToString();
        object speedValue = args["speed"];
        if (speedValue != null)
        {
            tween.useSpeed = true;
            tween.speed = ToFloat(speedValue, 0f);
        }
        tween.duration = ToFloat(args["time"], 1f);
    }

    private void Update()
    {
        if (stopped)
        {
            return;
        }

        if (!started)
        {
            started = true;
            from = Read();
            if (kind == Kind.Rotate)
            {
                to = from + ShortestTurn(from, to);
            }
            if (useSpeed)
            {
                Vector3 d = to - from;
                float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
                duration = speed > 0f ? distance / speed : 0f;
            }
        }

        elapsed += Time.deltaTime;
        if (elapsed >= duration - EndTolerance)
        {
            Finish();
            return;
        }

        float e = Ease(easeType, elapsed / duration);
        Write(from + (to - from) * e);
    }

    private void Finish()
    {
        Write(requested);
        Stop();
    }

    private void Stop()
    {
        stopped = true;
        Destroy(this);
    }

    private Vector3 Read()
    {
        Transform t = transform;
        switch (kind)
        {
            case Kind.Scale:
                return t.localScale;
            case Kind.Move:
                return isLocal ? t.localPosition : t.position;
            default:
                return isLocal ? t.localEulerAngles : t.eulerAngles;
        }
    }

    private void Write(Vector3 value)
    {
        Transform t = transform;
        switch (kind)
        {
            case Kind.Scale:
                t.localScale = value;
                break;
            case Kind.Move:
                if (isLocal)
                {
                    t.localPosition = value;
                }
                else
                {
                    t.position = value;
                }
                break;
            default:
                if (isLocal)
                {
                    t.localEulerAngles = value;
                }
                else
                {
                    t.eulerAngles = value;
                }
                break;
        }
    }

    private static Vector3 ShortestTurn(Vector3 a, Vector3 b)
    {
        return new Vector3(Turn(a.x, b.x), Turn(a.y, b.y), Turn(a.z, b.z));
    }

    // Signed angle from a to b in (-180, 180].
    private static float Turn(float a, float b)
    {
        float d = Wrap(b - a);
        return d > 180f ? d - 360f : d;
    }

    // Angle into [0, 360).
    private static float Wrap(float angle)
    {
        float w = angle % 360f;
        return w < 0f ? w + 360f : w;
    }

    private static float Ease(string name, float t)
    {
        if (t <= 0f)
        {
            return 0f;
        }
        if (t >= 1f)
        {
            return 1f;
        }
        if (string.Equals(name, "easeInOutSine", StringComparison.OrdinalIgnoreCase))
        {
            return (float)(0.5 - 0.5 * Math.Cos(Math.PI * t));
        }
        if (string.Equals(name, "easeInOutExpo", StringComparison.OrdinalIgnoreCase))
        {
            return t < 0.5f
                ? (float)(0.5 * Math.Pow(2.0, 20.0 * t - 10.0))
                : (float)(1.0 - 0.5 * Math.Pow(2.0, 10.0 - 20.0 * t));
        }
        return t;
    }

    private static float ToFloat(object value, float fallback)
    {
        return value == null ? fallback : Convert.ToSingle(value, CultureInfo.InvariantCulture);
    }

    private static bool ToBool(object value, bool fallback)
    {
        return value == null ? fallback : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
    }
}
