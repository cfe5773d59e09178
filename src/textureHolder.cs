/*
 * On start, exposes the inspector-configured texture settings through a static array for other
 * code, then logs that the set is ready.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class textureHolder : MonoBehaviour
{
    public textureClass[] textureSet;

    public static textureClass[] tSetToPass;

    public virtual void Start()
    {
        tSetToPass = new textureClass[textureSet.Length];
        int i = default(int);
        System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(Builtins.range(0, tSetToPass.Length));
        while (enumerator.MoveNext())
        {
            i = RuntimeServices.UnboxInt32(enumerator.Current);
            // textureClass is a class, so this copies references and edits to an element appear
            // through both arrays.
            tSetToPass[i] = textureSet[i];
            UnityRuntimeServices.Update(enumerator, i);
        }
        Debug.Log("Texture Set Ready To Be Tweaked!");
    }

    public virtual void Main()
    {
    }
}
