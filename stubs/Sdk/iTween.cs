// Stand-in for the iTween animation plugin: ShakePosition moves the object by a fading random offset for "time" seconds.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 origin, amount;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        iTween shake = target.AddComponent<iTween>();
        shake.origin = target.transform.localPosition;
        shake.amount = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
        // A missing "time" gives 0 here, so the shake ends on its first frame, while iTween itself
        // falls back to its default of one second.
        shake.time = Get(args, "time");
    }

    static float Get(Hashtable args, string key)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= time)
        {
            transform.localPosition = origin;
            Destroy(this);
            return;
        }
        float fade = 1f - elapsed / time;
        transform.localPosition = origin + new Vector3(
            Random.Range(-amount.x, amount.x) * fade,
            Random.Range(-amount.y, amount.y) * fade,
            Random.Range(-amount.z, amount.z) * fade);
    }
}
