// Stand-in for the iTween tweening library: MoveTo and MoveUpdate move a GameObject linearly over the given time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 from;
    private Vector3 to;
    private float duration;
    private float elapsed;
    private string onComplete;

    /// <summary>Pairs of key and value; keys are matched without regard to case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        }
        return table;
    }

    /// <summary>
    /// Moves to "position" over "time" seconds, then sends the "onComplete" message to the object.
    /// A new MoveTo replaces a running one.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>();
        if (tween == null)
        {
            tween = target.AddComponent<iTween>();
        }
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.duration = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        tween.elapsed = 0f;
        tween.onComplete = args["oncomplete"] as string;
        tween.enabled = true;
    }

    /// <summary>Called each frame: covers this frame's share of the way left to "position" in "time" seconds.</summary>
    public static void MoveUpdate(GameObject target, Hashtable args)
    {
        Vector3 position = (Vector3)args["position"];
        float time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        float t = time > Time.deltaTime ? Time.deltaTime / time : 1f;
        target.transform.position = Vector3.Lerp(target.transform.position, position, t);
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        transform.position = Vector3.Lerp(from, to, t);
        if (t >= 1f)
        {
            enabled = false;
            if (!string.IsNullOrEmpty(onComplete))
            {
                gameObject.SendMessage(onComplete);
            }
        }
    }
}
