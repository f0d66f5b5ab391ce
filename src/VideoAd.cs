/*
 * Keeps one persistent video-ad object that tracks ad state in public flags, set by the onModule
 * and onMediaFinished callbacks. When a view completes it records the completion in PlayerPrefs
 * and grants a reward chosen by the current scene and by static flags on Store_Manager,
 * Menu_Manager and Game_Manager. Start must run first: it settles the singleton and reads the
 * saved completion, which can switch showing off.
 */
using UnityEngine;
using System.Collections;


public class VideoAd : MonoBehaviour {

    public bool videoRequested;
    public bool cached;
    public bool loaded;
    public bool watched;
    public bool watching;
    public bool failed;
    public bool show = true;
    public static VideoAd instance;
    private void Start()
    {
        // Any later copy destroys itself, so instance always refers to the first VideoAd, which is
        // kept alive across scene loads.
        if(instance!=null){

            DestroyImmediate(this.gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(this.gameObject);

        // onMediaFinished writes "DoneWatching" after a completed view, so only the key's presence
        // matters here, not its stored value.
        watched = PlayerPrefs.HasKey("DoneWatching");

        // After a recorded completion, the Restarting key is removed and show turns false, which
        // blocks ShowVideo and stops onModuleCached from setting watching.
        if (watched == true || PlayerPrefs.HasKey("Restarting") && watched == true)
        {
            PlayerPrefs.DeleteKey("Restarting");
            show = false;
        }


    }


    /// <summary>
    /// In the Menu scene, coin_reward is checked before is_videoForlevel, and a life is the
    /// fallback; in other scenes it grants bonus health or else fuel.
    /// </summary>
    void grant_Reward()
    {
        if (Application.loadedLevelName == "Menu")
        {
            Debug.Log("rewarded....");
            if (Store_Manager.coin_reward)
            {

                Store_Manager.instance.Update_Cash(10000);
                hideAdmobBanner();
            }
       else if(Menu_Manager.is_videoForlevel){
                Debug.Log("is video level");
                unlock_Level();
                Menu_Manager.instance.close_videoPanel();
            
        }
            else
            {
                Store_Manager.instance.reward_life();
                hideAdmobBanner();
            }
        }
        else
        {
            if (Game_Manager.ad_bonus_health)
            {
                Game_Manager.instance.bonus_health_granted();
                hideAdmobBanner();
            }
            else
            {
                // Grants half of Store_Manager.fuel_amount, rounded and cast to int.
                Game_Manager.instance.bonus_fuel_granted((int)Mathf.Round(Store_Manager.fuel_amount / 2));
                hideAdmobBanner();
            }
        }
    }


    /// <summary>
    /// Raises level_Unlocked by one only from 1 to 5, so at most to 6, saves at once, then
    /// refreshes the menu and opens the new level's button; e.g. stored 3 becomes 4 and
    /// level4_Button runs. A missing key reads as 0, and 0 or 6 changes nothing.
    /// </summary>
    void unlock_Level()
    {
        if (PlayerPrefs.GetInt("level_Unlocked") == 1)
        {
            PlayerPrefs.SetInt("level_Unlocked", 2);
            PlayerPrefs.Save();
            Menu_Manager.instance.level_unlocked_refresh();
            Menu_Manager.instance.level2_Button();

        }
        else if (PlayerPrefs.GetInt("level_Unlocked") == 2)
        {
            PlayerPrefs.SetInt("level_Unlocked", 3);
            PlayerPrefs.Save();
            Menu_Manager.instance.level_unlocked_refresh();
            Menu_Manager.instance.level3_Button();
        }
     else if (PlayerPrefs.GetInt("level_Unlocked") == 3)
        {
            PlayerPrefs.SetInt("level_Unlocked", 4);
            PlayerPrefs.Save();
            Menu_Manager.instance.level_unlocked_refresh();
            Menu_Manager.instance.level4_Button();
        }
        else if (PlayerPrefs.GetInt("level_Unlocked") == 4)
        {
            PlayerPrefs.SetInt("level_Unlocked", 5);
            PlayerPrefs.Save();
            Menu_Manager.instance.level_unlocked_refresh();
            Menu_Manager.instance.level5_Button();
        }
        else if (PlayerPrefs.GetInt("level_Unlocked") == 5)
        {
            PlayerPrefs.SetInt("level_Unlocked", 6);
            PlayerPrefs.Save();
            Menu_Manager.instance.level_unlocked_refresh();
            Menu_Manager.instance.level6_Button();
        }
    }



    void hideAdmobBanner()
    {
    }


    public void ShowVideo()
    {
       if (cached && show)
        {
        }
    }




    void onModuleClosed(string obj)
    {
        watched = true;

    }

    void onModuleCached(string obj)
    {
        cached = true;

        // A cached video counts as being watched only if it was requested and showing is still
        // allowed.
        if (videoRequested && show)
        {
            watching = true;
        }

    }

    void onModuleFailed(string placement, string error, bool cached)
    {

        if (cached)
        {
        }
    }

    void onModuleLoaded(string obj)
    {
        loaded = true;
    }

    /// <summary>
    /// Only a complete view saves the current level index under "DoneWatching" and grants the
    /// reward.
    /// </summary>
    void onMediaFinished(bool viewCompleted)
    {
        if (viewCompleted)
        {
            PlayerPrefs.SetInt("DoneWatching", Application.loadedLevel);
            grant_Reward();
        }
        else
        {
        }
    }



    public void PlayHZMediationVideoAd()
    {
    }

    public void show_unityRewardedAd()
    {
    }


    /// <summary>
    /// Freezes time for a single frame, then restores the earlier timeScale rather than forcing it
    /// to 1.
    /// </summary>
    IEnumerator WaitForAd()
    {
        float currentTimeScale = Time.timeScale;
        Time.timeScale = 0f;

        yield return null;

        Time.timeScale = currentTimeScale;


    }

}
