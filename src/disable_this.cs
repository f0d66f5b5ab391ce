/*
 * Each time the object is enabled it queries UnityCallSDK with "113". If the first comma-separated
 * field is "1" or "3", it makes the matching SDK call; otherwise it hides itself after four
 * seconds. Escape hides it at any time.
 */
using UnityEngine;
using System.Collections;

public class disable_this : MonoBehaviour {


    bool is_active;

    void OnEnable()
    {
        string[] arr = UnityCallSDK.U3dCallSDKReturnString("113", "113").Split(',');
        if (arr[0] == "1" || arr[0] == "3")
        {
            UnityCallSDK.U3dCallSDK("113", "113");
        }
        else
           StartCoroutine("disable_obj");

    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            is_active = true;
        }

        // Only Update deactivates the object; the Escape key and the timer just set the flag.
        if (is_active)
            this.gameObject.SetActive(false);
    }

    IEnumerator disable_obj()
    {

        yield return new WaitForSeconds(4.0f);
        is_active = true;
    }

    /// <summary>
    /// Clearing the timer and the flag is needed here, or re-enabling would let Update hide the
    /// object again on its first frame.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
        is_active = false;
    }
  
}
