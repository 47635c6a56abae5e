// Stand-in for iTween, the tweening asset, which no registry serves: a tween ends at once, leaving
// the object where it would have ended.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        easeInElastic
    }

    /// <summary>
    /// Builds the table from key and value pairs.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Transform transform = target.transform;
        transform.localScale = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), transform.localScale.z);
    }
}
