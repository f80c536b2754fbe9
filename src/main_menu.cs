using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

using System.Collections.Generic;
public class main_menu : MonoBehaviour
{

    float rx, ry;
    float native_width = 1280;
    float native_height = 800;
    
    bool is_level_selection = false;
    bool is_quit_dia = false;
    bool is_mission_selection = false;
    bool is_loading = false;

    store store_script;
    bool is_shield_selection = false;
    bool is_store_prompt = false;
    bool is_setting = false;
  
    bool is_rewardPanel = false;

    public static int shield_value = 0;
    void Awake()
    {
        shield_value = 0;
        shield_selected = -1;
        get_shield_count_array();

        if (PlayerPrefs.GetString("Music") == "yes")
        {
            isMusicMute = true;
            music_btn.normal = music_btn.active;
        }
        else
        {
            isMusicMute = false;
            music_btn.normal = music_btn.focused;
        }
        if (PlayerPrefs.GetString("Sound") == "yes")
        {
            isSoundMute = true;
            sound_btn.normal = sound_btn.active;
        }
        else
        {
            isSoundMute = false;
            sound_btn.normal = sound_btn.focused;
        }

    }

    int selected_mission = 0;
    int levels_unlocked = 0;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        store_script = gameObject.GetComponent<store>();
        if (!(PlayerPrefs.HasKey("levels_unlocked")))
        {
            PlayerPrefs.SetInt("levels_unlocked", 1);
        }

        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
       

        

        if (GameObject.FindGameObjectWithTag("Admob") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("Admob");
           
            Invoke("CallForDisplayingBanner", 3f);
        }

        if (!purchase_succeeded.should_show_ads)
        {
            play_btnR.y = native_height - play_btnR.height;
            settings_btnR.y = native_height - settings_btnR.height;
            rate_us_btnR.y = native_height - rate_us_btnR.height;
            share_btnR.y = native_height - share_btnR.height;
            more_games_btnR.y = native_height - more_games_btnR.height;
        }

        print("start");
    }
    public static int video_counter = 0;
    public GameObject ads_obj;
    void CallForDisplayingBanner()
    {
        CancelInvoke("CallForDisplayingBanner");
      

        if (ads_obj != null)
        {
            ads_obj.SendMessage("ShowBanner");
          
        }
    }


    


    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (is_setting)
            {
                is_setting = false;
            }
            else
            {
                if (is_level_selection)
                {
                    is_level_selection = false;
                }
                else if (is_mission_selection)
                {
                    is_mission_selection = false;
                }
                else
                {
                    is_quit_dia = !(is_quit_dia);
                }
            }
        }
    }


    
    
    





    public Texture2D bg;
    public GUISkin skin;
    public Rect bgR;
    public Texture2D transparent_bg;
    public Rect transparent_bgR;
    public Texture2D title;
    public Rect titleR;
    public GUIStyle play_btn;
    public Rect play_btnR;
    public GUIStyle settings_btn;
    public Rect settings_btnR;
    public GUIStyle rate_us_btn;
    public Rect rate_us_btnR;
    public GUIStyle share_btn;
    public Rect share_btnR;
    public GUIStyle more_games_btn;
    public Rect more_games_btnR;
    public GUIStyle store_btn;
    public Rect store_btnR;
    public GUIStyle close_btn;
    public Rect close_btnR;
    public Texture2D quit_bg;
    public Rect quit_bgR;
    public GUIStyle yes_btn;
    public Rect yes_btnR;
    public GUIStyle no_btn;
    public Rect no_btnR;
    public GUIStyle quit_more_games_btn;
    public Rect quit_more_games_btnR;
    public GUIStyle quit_rate_us_btn;
    public Rect quit_rate_us_btnR;
    public GUIStyle[] hot_games_btn;
    public Rect[] hot_games_btnR;
    string[] links = new string[]
    {
        "https://play.google.com/store/apps/details?id=com.example.combat.sniper.shooting",
        "https://play.google.com/store/apps/details?id=com.example.motoracer.fight.hd",
        "https://play.google.com/store/apps/details?id=com.example.road.riot.police.chase"
    };
    public Texture2D level_selection_bg;
    public Texture2D level_selection_title;
    public Rect level_selection_titleR;
    public GUIStyle level_btn;
    public GUIStyle level_locked_btn;
    public Rect[] level_btnR;
    public GUIStyle back_btn;
    public Rect back_btnR;



    public GUIStyle[] mission_selection_btn;
    public Rect[] mission_selection_btnR;
    public GUIStyle missionb_selection_locked_btn;

    public Texture2D mission_selection_bg;
    public Texture2D mission_selection_label;
    public Rect mission_selection_labelR;
    public Rect play_btn_onShieldR;

    public GUIStyle[] shield_btn;
    public Rect[] shield_btnR;

    public GUIStyle select_btn;
    public GUIStyle buy_btn;

    public Texture2D store_propmt_bg;
    public Rect store_prompt_bgR;


    public Texture2D settings_bg;
    public Rect settings_bgR;
    bool isSoundMute;
    bool isMusicMute;
    public GUIStyle sound_btn;
    public Rect soundR;
    public GUIStyle music_btn;
    public Rect music_btnR;
    public Rect settings_backR;

    private static bool isSessionStart = false;



    bool isVideoAdAvailable = false;

    bool isWatched = false;
    public GUIStyle video_ads_btn;
    public Rect video_ads_btnR;

    public Texture2D congrats_bar;
    public Rect congrats_barR;
    public GUIStyle congrats_bar_popUp_close;
    public Rect congrats_bar_popUp_closeR;

    int max_type_of_shields = 5;
    void OnGUI()
    {
        if (is_loading)
        {
            GUI.Label(new Rect((Screen.width / 2) - 20, (Screen.height / 2) - 20, 0, 0), "Loading...", skin.customStyles[3]);
            return;
        }
        if (store_script.is_store_selected)
        {
            return;
        }
        rx = Screen.width / native_width;
        ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx,ry, 1));
        if (!is_level_selection && !is_quit_dia && !is_mission_selection && !is_store_prompt && !is_setting && !isWatched)
        {
            GUI.DrawTexture(bgR, bg);

            GUI.DrawTexture(titleR, title);
            if (GUI.Button(play_btnR, string.Empty, play_btn))
            {
                Camera.main.SendMessage("Click");
                is_mission_selection = true;
                
            }
            if (GUI.Button(settings_btnR, string.Empty, settings_btn))
            {
                Camera.main.SendMessage("Click");
                is_setting = true;
            }
            if (GUI.Button(rate_us_btnR, string.Empty, rate_us_btn))
            {
                Camera.main.SendMessage("Click");
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunners.battle.city");
            }
            if (GUI.Button(more_games_btnR, string.Empty, more_games_btn))
            {
                Camera.main.SendMessage("Click");
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
            }
            if (GUI.Button(store_btnR, string.Empty, store_btn))
            {
                store_script.is_store_selected = true;
            }
            if (GUI.Button(share_btnR, string.Empty, share_btn))
            {
                Camera.main.SendMessage("Click");
            }
            if (GUI.Button(close_btnR, string.Empty, close_btn))
            {
                Camera.main.SendMessage("Click");
                is_quit_dia = true;
                show_ads();

            }


            if (isVideoAdAvailable)
            {
                if (main_menu.video_counter >= 2)
                {
                    
                   
                    return;
                }
#if !UNITY_IOS

                
                 if (GUI.Button(video_ads_btnR, string.Empty, video_ads_btn))
              {

                   watchVideo();
              }
#endif

            }
        }

         
        if (isWatched)
        {
             GUI.DrawTexture(congrats_barR,congrats_bar);
            GUI.Label(new Rect(700, 405.5f, 0.0f, 0.0f), "Awarded with 100 coins.", skin.customStyles[17]);
             
            if (GUI.Button(congrats_bar_popUp_closeR, string.Empty, congrats_bar_popUp_close))
            {
                video_counter++;
                isWatched = false;
                
            }

        }
        if (is_setting)
        {
            GUI.DrawTexture(new Rect(0,0,native_width,native_height), bg);
            GUI.DrawTexture(settings_bgR, settings_bg);
            if (GUI.Button(soundR, string.Empty, sound_btn))
            {
                if (!isSoundMute)
                {
                    Camera.main.SendMessage("Click");
                    sound_btn.normal = sound_btn.active;
                    isSoundMute = true;
                    PlayerPrefs.SetString("Sound", "yes");
                    GameManager1.isSoundMute = true;
                }
                else
                {
                    Camera.main.SendMessage("Click");
                    sound_btn.normal = sound_btn.focused;
                    isSoundMute = false;
                    PlayerPrefs.SetString("Sound", "no");
                    GameManager1.isSoundMute = false;
                }
                
            }
            if (GUI.Button(music_btnR, string.Empty, music_btn))
            {
                if (!isMusicMute)
                {
                    Camera.main.SendMessage("Click");
                    music_btn.normal = music_btn.active;
                    isMusicMute = true;
                    PlayerPrefs.SetString("Music", "yes");
                    GameManager1.isMusicMute = true;
                }
                else
                {
                    Camera.main.SendMessage("Click");
                    music_btn.normal = music_btn.focused;
                    isMusicMute = false;
                    PlayerPrefs.SetString("Music", "no");
                    GameManager1.isMusicMute = false;
                }
                    
            }

            if (GUI.Button(settings_backR, string.Empty, back_btn))
            {
                Camera.main.SendMessage("Click");
                is_setting = false;
            }
        }


        if (is_quit_dia)
        {
            GUI.DrawTexture(quit_bgR, quit_bg);
           

            if (GUI.Button(yes_btnR, string.Empty, yes_btn))
            {
                Camera.main.SendMessage("Click");
                Application.Quit();
            }
            if (GUI.Button(no_btnR, string.Empty, no_btn))
            {
                Camera.main.SendMessage("Click");
                is_quit_dia = false;
            }
            if (GUI.Button(quit_more_games_btnR, string.Empty, quit_more_games_btn))
            {
                Camera.main.SendMessage("Click");
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
            }
            if (GUI.Button(quit_rate_us_btnR, string.Empty, quit_rate_us_btn))
            {
                Camera.main.SendMessage("Click");
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunners.battle.city");
            }
            for (int i = 0; i < hot_games_btnR.Length; i++)
            {
                if (GUI.Button(hot_games_btnR[i], string.Empty, hot_games_btn[i]))
                {
                    Camera.main.SendMessage("Click");
                    Application.OpenURL(links[i]);
                }
            }
        }




        if (is_mission_selection)
        {
            GUI.DrawTexture(new Rect(0,0,native_width,native_height), mission_selection_bg);
            GUI.DrawTexture(mission_selection_labelR, mission_selection_label);
            for (int i = 0; i < mission_selection_btnR.Length; i++)
            {
                if (levels_unlocked > (i*15))
                {
                    if (GUI.Button(mission_selection_btnR[i], string.Empty, mission_selection_btn[i]))
                    {
                        Camera.main.SendMessage("Click");
                        selected_mission = i;
                        Debug.Log("Value of I " + i);
                        is_mission_selection = false;
                        is_level_selection = true;
                        GameObject admob=GameObject.FindGameObjectWithTag("Admob");
                        if ((admob != null))
                        {
                           print("calling Heyzap Ads ");
                            admob.SendMessage("Display_Heyzap_Ads");
                        }
                        else if ((admob == null))
                        {
                            Debug.Log("NOT FOUND");
                        }
                    }
                }
                else
                {
                    if (GUI.Button(mission_selection_btnR[i], string.Empty, missionb_selection_locked_btn))
                    {
                        Camera.main.SendMessage("Click");
                    }
                }
            }
            if (GUI.Button(back_btnR, string.Empty, back_btn))
            {
                Camera.main.SendMessage("Click");
                is_mission_selection = false;
                is_level_selection = false;
            }
        }

        if (is_level_selection)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), level_selection_bg);
            GUI.DrawTexture(level_selection_titleR, level_selection_title);
            int selected = 1 + (selected_mission * 15);
            for (int i = 1; i <= 15; i++)
            {
                if (levels_unlocked >= selected)
                {
                    if (GUI.Button(level_btnR[i], string.Empty, level_btn))
                    {
                        Camera.main.SendMessage("Click");
                        Singleton<GameController>.Instance.SelectedLevel = selected;
                        store_script.is_store_selected = true;
                    }
                    GUI.Label(level_btnR[i], ((i).ToString()), skin.customStyles[2]);
                }
                else
                {
                    if (GUI.Button(level_btnR[i], string.Empty, level_locked_btn))
                    {
                        Camera.main.SendMessage("Click");
                    }
                }
                selected++;
            }
            if (GUI.Button(back_btnR, string.Empty, back_btn))
            {
                Camera.main.SendMessage("Click");
                is_level_selection = false;
                is_mission_selection = true;
            }
        }

        if (is_shield_selection)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), bg);
            for (int i = 0; i < shield_count_array.Length; i++)
            {
                if (GUI.Button(shield_btnR[i], string.Empty, shield_btn[i]))
                {
                    Camera.main.SendMessage("Click");
                }
                GUI.Label(shield_btnR[i], shield_count_array[i].ToString(), skin.customStyles[9]);
                if (shield_count_array[i] <= 0)
                {
                    if (GUI.Button(new Rect(shield_btnR[i].x, shield_btnR[i].y + 270, 250f, 60f), string.Empty, buy_btn))
                    {
                        Camera.main.SendMessage("Click");
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(shield_btnR[i].x, shield_btnR[i].y + 270, 250f, 60f), string.Empty, select_btn))
                    {
                        Camera.main.SendMessage("Click");
                        set_btn_display(i);
                    }
                }
            }

            if (GUI.Button(play_btn_onShieldR, string.Empty, play_btn))
            {
                Camera.main.SendMessage("Click");
                is_loading = true;
                if (shield_selected != -1)
                {
                    shield_value = 100 + (shield_selected * 20);
                }
                StartCoroutine(load_level());

            }
        }


        if (is_store_prompt)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), bg);
            GUI.DrawTexture(store_prompt_bgR, store_propmt_bg);
            if (GUI.Button(yes_btnR, string.Empty, yes_btn))
            {
                Camera.main.SendMessage("Click");
                is_store_prompt = false;
                is_mission_selection = true;
                store_script.is_store_selected = true;
            }
            if (GUI.Button(no_btnR, string.Empty, no_btn))
            {
                Camera.main.SendMessage("Click");
                is_store_prompt = false;
                is_mission_selection = true;
            }
        }
    }
    IEnumerator load_level()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("HideBanner");
        }

        yield return Application.LoadLevelAsync("1");
    }
    int[] shield_count_array;

    public void get_shield_count_array()
    {
        shield_count_array = new int[max_type_of_shields];

        for (int i = 0; i < max_type_of_shields; i++)
        {
            if (!(PlayerPrefs.HasKey("shield_" + (i).ToString())))
            {
                PlayerPrefs.SetInt("shield_" + (i).ToString(), 0);
            }
            shield_count_array[i] = 1;
        }


    }

    int shield_selected=0;
    public void set_btn_display(int selected_item)
    {
        for (int i = 0; i < shield_count_array.Length; i++)
        {
            if (i == selected_item)
            {
                //Toggle the selected item to pressed 
                shield_btn[i].normal = shield_btn[i].focused;
                shield_selected = i;
            }
            else
            {
                //Reset the others back to normal
                shield_btn[i].normal = shield_btn[i].active;
            }
        }


    }

    public void start_play()
    {
        if (Singleton<GameController>.Instance.SelectedLevel == 0)
        {
            Singleton<GameController>.Instance.SelectedLevel = levels_unlocked;
        }
        if (!is_level_selection)
        {
            Singleton<GameController>.Instance.SelectedLevel = levels_unlocked;
        }
        is_loading = true;
       

        GameObject admob = GameObject.FindGameObjectWithTag("Admob");
        if ((admob != null))
        {
            admob.SendMessage("ShowInterstitial");
            ads_obj.SendMessage("HideBanner");
        }

        Application.LoadLevel("124");

    }

    public void show_ads()
    {
        if (ads_obj != null)
        {
           ads_obj.SendMessage("ShowInterstitial", SendMessageOptions.DontRequireReceiver);
        }
    }



    public void watchVideo()
    {
    }
}
