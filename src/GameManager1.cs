using UnityEngine;

/// <summary>
/// On the main camera: plays the menu's Click sound and keeps the music muted, as the settings say.
/// </summary>
public class GameManager1 : MonoBehaviour
{
    public static bool isSoundMute;
    public static bool isMusicMute;
    public AudioClip click;
    public AudioSource music;

    void Start()
    {
        isSoundMute = PlayerPrefs.GetString("Sound") == "yes";
        isMusicMute = PlayerPrefs.GetString("Music") == "yes";
    }

    void Update()
    {
        music.mute = isMusicMute;
    }

    void Click()
    {
        if (!isSoundMute)
        {
            GetComponent<AudioSource>().PlayOneShot(click);
        }
    }
}
