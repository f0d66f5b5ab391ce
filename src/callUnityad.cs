/*
 * Two public entry points each start a coroutine, by its string name, only when passed 1; each
 * coroutine yields twenty zero-second waits and then ends.
 */
using UnityEngine;
using System.Collections;

public class callUnityad : MonoBehaviour {

    public static callUnityad instance;
    void Start()
    {
        // Each Start overwrites instance, so the last object to start is the one other code
        // reaches.
        instance = this;
    }
       public void callUnity(int u)
    {
        if (u == 1)
        {
            // Starting the coroutine by name means renaming unityAD would also require changing
            // this string.
            StartCoroutine("unityAD");
        }
    }
    IEnumerator unityAD()
    {

        for (int i = 0; i < 20; i++)
        {
            
            yield return new WaitForSeconds(0f);
        }
    }

   
    public void callMediation(int u)
    {
        if (u == 1)
        {
            StartCoroutine("medAD");
        }
    }

    IEnumerator medAD()
    {

        for (int i = 0; i < 20; i++)
        {

            yield return new WaitForSeconds(0f);
        }
    }
}
