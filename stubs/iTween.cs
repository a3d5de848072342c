// Stand-in for the iTween tweening library, which no registry serves: MoveTo along x on the
// elastic in-out curve, over scaled seconds, then the "oncomplete" message to its target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInOutElastic
    }

    float from, to, time, elapsed;
    string oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = target.transform.position.x;
        tween.to = (float)args["x"];
        tween.time = (float)args["time"];
        tween.oncomplete = (string)args["oncomplete"];
        tween.oncompletetarget = (GameObject)args["oncompletetarget"] ?? target;
    }

    void Update()
    {
        elapsed = Math.Min(elapsed + Time.deltaTime, time);
        Vector3 p = transform.position;
        p.x = from + (to - from) * EaseInOutElastic(elapsed / time);
        transform.position = p;
        if (elapsed >= time)
        {
            enabled = false;
            if (oncomplete != null)
            {
                oncompletetarget.transform.SendMessage(oncomplete);
            }
        }
    }

    /// <summary>
    /// Overshoots and springs back at both ends; 0 at t 0 and 1 at t 1.
    /// </summary>
    static float EaseInOutElastic(float t)
    {
        const double period = 0.45, shift = period / 4;
        if (t <= 0 || t >= 1)
        {
            return t <= 0 ? 0 : 1;
        }
        double s = 2 * t - 1;
        double wave = Math.Sin((s - shift) * 2 * Math.PI / period);
        return (float)(s < 0 ? -0.5 * Math.Pow(2, 10 * s) * wave : 0.5 * Math.Pow(2, -10 * s) * wave + 1);
    }
}
