// Replacement for the iTween animation library: ShakePosition shakes an object for a time, then puts it back.
using System;
using System.Collections;
using UnityEngine;

// Added to the shaken object by ShakePosition; it shakes the object in Update while enabled.
public class iTween : MonoBehaviour
{
    Vector3 origin;
    Vector3 amount;
    float time;
    float elapsed;

    // Builds the argument table from name/value pairs: Hash("y", 0.3f, "time", 0.2f).
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // Shakes target by up to the "x", "y", "z" amounts for "time" seconds, then puts it back where it was.
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>();
        if (tween == null)
        {
            tween = target.AddComponent<iTween>();
            tween.origin = target.transform.localPosition;
        }
        else if (!tween.enabled)
        {
            tween.origin = target.transform.localPosition;
        }
        // A shake started while one runs keeps the first one's rest position.
        tween.amount = new Vector3(Arg(args, "x"), Arg(args, "y"), Arg(args, "z"));
        tween.time = Arg(args, "time");
        tween.elapsed = 0f;
        tween.enabled = true;
    }

    static float Arg(Hashtable args, string name)
    {
        return args.ContainsKey(name) ? Convert.ToSingle(args[name]) : 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= time)
        {
            transform.localPosition = origin;
            enabled = false;
            return;
        }
        // The shake dies down as the time runs out.
        float strength = 1f - elapsed / time;
        Vector3 offset = new Vector3(
            UnityEngine.Random.Range(-amount.x, amount.x),
            UnityEngine.Random.Range(-amount.y, amount.y),
            UnityEngine.Random.Range(-amount.z, amount.z));
        transform.localPosition = origin + offset * strength;
    }
}
