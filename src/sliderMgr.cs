/*
 * Cycles loading images every 0.2 seconds. enableSlider stores the target level index and shows
 * loadingSlider. In the Splash scene it always enables the SplashManager on loadingSlider;
 * elsewhere a "113" SDK query first decides whether the SDK call is made or that SplashManager is
 * enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sliderMgr : MonoBehaviour {

    /// <summary>
    /// Static, so the value outlives this object; each enableSlider call overwrites it.
    /// </summary>
    public static int levelIndex=1;

    public GameObject loadingSlider;
    public GameObject[] loading_images;
    int img_number;

    void Start()
    {
        InvokeRepeating("change_images", .2f, .2f);
    }


    public void enableSlider(int levelIndex)
    {
        // The parameter hides the static field, so the class name is needed to write the field.
        sliderMgr.levelIndex = levelIndex;
        loadingSlider.SetActive(true);

        if (Application.loadedLevelName == "Splash")
        {
            loadingSlider.GetComponent<SplashManager>().enabled = true;
        }
        else if (loadingSlider.GetComponent<SplashManager>().enabled == false)
        {
            Debug.Log("U3D传递113");
            string[] arr = UnityCallSDK.U3dCallSDKReturnString("113", "113").Split(',');
            if (arr[0] == "1" || arr[0] == "3")
            {
                UnityCallSDK.U3dCallSDK("113", "113");
            }
            else
            {
                Debug.Log("U3D113状态不为1||3");
                // Otherwise it enables SplashManager on the loadingSlider of the object named
                // SliderMgr, found by name, only while Canvas/Loading is active.
                if (GameObject.Find("Canvas").transform.Find("Loading").gameObject.activeInHierarchy)
                {
                    GameObject.Find("SliderMgr").GetComponent<sliderMgr>().loadingSlider.GetComponent<SplashManager>().enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Shows just the image at img_number and hides the rest. The index cycles 0, 1, 2, 0, so only
    /// the first three images ever appear, and the array needs at least three entries.
    /// </summary>
    void change_images()
    {
        foreach (GameObject image in loading_images)
        {
            if (image == loading_images[img_number])
            {
                image.SetActive(true);
            }
            else
                image.SetActive(false);

        }

        if (img_number < 2)
        {
            img_number++;
        }
        else
            img_number = 0;

    }

  
  

}
