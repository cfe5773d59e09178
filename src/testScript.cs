/*
 * At scene start, copies the inspector-assigned textures into a static array one element at a time
 * and prints each to the console.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class testScript : MonoBehaviour
{
    public Texture2D[] values;

    /// <summary>
    /// Static, so other code reads it without a reference; each instance's Start replaces it with
    /// its own copy.
    /// </summary>
    public static Texture2D[] textureArray;

    public virtual void Start()
    {
        textureArray = new Texture2D[values.Length];
        int i = default(int);
        // Builtins.range excludes its upper bound, so indices run from 0 to Length minus one.
        System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(Builtins.range(0, values.Length));
        while (enumerator.MoveNext())
        {
            i = RuntimeServices.UnboxInt32(enumerator.Current);
            textureArray[i] = values[i];
            UnityRuntimeServices.Update(enumerator, i);
            MonoBehaviour.print(textureArray[i]);
            UnityRuntimeServices.Update(enumerator, i);
        }
    }

    public virtual void Main()
    {
    }
}
