/*
 * Runs a loading screen that loads the level at sliderMgr.levelIndex asynchronously and shows the
 * load progress on its Slider. The load starts at once, or after delay_time seconds when
 * splash_scene is set. Once the load is done, the object resets Time.timeScale to 1 and destroys
 * itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// 进度条场景脚本
/// </summary>
public class SplashManager : MonoBehaviour
{
    private Slider loadingSlider;
    private AsyncOperation loading;
    public bool splash_scene;
    public int delay_time = 7;

    void Start()
    {
        loadingSlider = gameObject.GetComponent<Slider>();
        // Keeps this object alive through the scene change so the coroutine and slider keep
        // running.
        DontDestroyOnLoad(gameObject);
        //加载场景
        if (splash_scene == false)
        {
            StartCoroutine("LoadNextLevel");
            if (Game_Manager.isLevel_Continue && Application.loadedLevelName == "Menu")
            {
                Invoke("show_int", 1f);
                // Clears the shared continue flag at 0.9 s, just before show_int fires at 1 s.
                Invoke("set_false", 0.9f);
            }
        }
        else
        {
            Invoke("loading_delay", delay_time); //延迟delay_time秒后加载游戏场景
        }
    }

    void set_false()
    {
        Game_Manager.isLevel_Continue = false;
    }

    void Update()
    {
        if (loading != null && loading.isDone)
        {
            Debug.Log("U3Dloading.isDone");
            Time.timeScale = 1;
            DestroyImmediate(gameObject);
        }
    }

    void show_int()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
           
        }
    }
    // 加载场景
    void loading_delay()
    {
        Debug.Log("U3D开启携程");
        StartCoroutine("LoadNextLevel");
    }
    IEnumerator LoadNextLevel()
    {
        loading = Application.LoadLevelAsync(sliderMgr.levelIndex);
        while (!loading.isDone)
        {
            // Copies the raw progress into the slider once per frame.
            loadingSlider.value = loading.progress;
            yield return null;
        }
        Time.timeScale = 1;
        DestroyImmediate(gameObject);
    }
}
