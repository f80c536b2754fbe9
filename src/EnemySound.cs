using UnityEngine;

public class EnemySound : MonoBehaviour
{
    public AudioClip heli;

    public void HeliSounds()
    {
        // The menu stores "Sound" as "yes" while sound is muted.
        if (PlayerPrefs.GetString("Sound") != "yes")
            GetComponent<AudioSource>().PlayOneShot(heli);
    }
}
