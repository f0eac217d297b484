// Replaces the iTween library: Hash, MoveTo (easeOutBounce) and PunchScale, each tween a component that the frame loop updates.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    const float defaultTime = 1;
    const int punchSwings = 2;

    readonly float startTime = Time.time;
    float time = defaultTime;
    bool punch;
    string easeType;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        // Other keys such as time are ignored here, and any ease other than easeOutBounce runs
        // linearly; iTween reads time and defaults to easeOutExpo.
        tween.easeType = (string)args["easetype"];
    }

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        var running = target.GetComponent<iTween>();
        if (running != null && running.punch)
            return;
        var tween = target.AddComponent<iTween>();
        tween.punch = true;
        tween.time = time;
        tween.from = target.transform.localScale;
        tween.to = amount;
    }

    static float EaseOutBounce(float t)
    {
        if (t < 1 / 2.75f)
            return 7.5625f * t * t;
        if (t < 2 / 2.75f)
            return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
        if (t < 2.5f / 2.75f)
            return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
        return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
    }

    void Update()
    {
        float t = Mathf.Clamp((Time.time - startTime) / time, 0, 1);
        if (punch)
            transform.localScale = from + to * ((float)Math.Sin(t * punchSwings * 2 * Math.PI) * (1 - t));
        else
            transform.position = Vector3.Lerp(from, to, easeType == "easeOutBounce" ? EaseOutBounce(t) : t);
        if (t == 1)
            Destroy(this);
    }
}
