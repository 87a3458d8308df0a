// Stand-in for the iTween plug-in, written from the game's two calls: ScaleTo and MoveTo change an
// object's local scale, or its world position, from where it is to the given value over that many
// seconds of game time, a step each frame. A new tween of one kind replaces the running one.
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool scale;
    Vector3 from, to;
    float time, elapsed;

    public static void ScaleTo(GameObject target, Vector3 scale, float time) { Begin(target, true, scale, time); }

    public static void MoveTo(GameObject target, Vector3 position, float time) { Begin(target, false, position, time); }

    static void Begin(GameObject target, bool scale, Vector3 to, float time)
    {
        iTween tween = null;
        foreach (var running in target.GetComponents<iTween>())
            if (running.scale == scale) tween = running;
        if (tween == null)
        {
            tween = target.AddComponent<iTween>();
            tween.scale = scale;
        }
        tween.from = scale ? target.transform.localScale : target.transform.position;
        tween.to = to;
        tween.time = time;
        tween.elapsed = 0;
        tween.enabled = true;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        Vector3 at = elapsed >= time ? to : Vector3.Lerp(from, to, elapsed / time);
        if (scale) transform.localScale = at;
        else transform.position = at;
        if (elapsed >= time) enabled = false;
    }
}
