// A small working replacement of the iTween plug-in (not iTween's code): only what the scripts call.
using UnityEngine;

public class iTween : MonoBehaviour
{
    // Puts the object at that fraction (0 to 1) of the way along the path through the points.
    public static void PutOnPath(GameObject target, Transform[] path, float percent)
    {
        float length = 0f;
        for (int i = 1; i < path.Length; i++)
            length += (path[i].position - path[i - 1].position).magnitude;
        float left = Mathf.Clamp(percent, 0f, 1f) * length;
        for (int i = 1; i < path.Length; i++)
        {
            Vector3 from = path[i - 1].position;
            Vector3 leg = path[i].position - from;
            float legLength = leg.magnitude;
            if (left <= legLength || i == path.Length - 1)
            {
                target.transform.position = legLength > 0f ? from + leg * Mathf.Clamp(left / legLength, 0f, 1f) : from;
                return;
            }
            left -= legLength;
        }
        target.transform.position = path[0].position;
    }

    // PutOnPath places at once and starts no tween, so there is none running to stop.
    public static void Stop() { }
}
