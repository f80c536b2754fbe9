/*
 * Fills a popup's title, message and button text, plays sounds when enabled, and on button press
 * records policy agreement for the "PolicyYes" action, then destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyPopup : MonoBehaviour
{
    public Text title, msg, buttonText;
    public string action;
    public AudioClip clicked, popupSound;
    // Start is called before the first frame update
    void Start()
    {
        Sound(popupSound);
    }

    void Sound(AudioClip aud)
    {
        // Plays only when the stored setting is exactly "True".
        if (PlayerPrefs.GetString("Sounds").Equals("True"))
            GetComponent<AudioSource>().PlayOneShot(aud);
    }
    /// <summary>
    /// Stores act for PopUpAction to compare against, so it should be set before the button is
    /// pressed.
    /// </summary>
    public void setPopUp(string label, string des, string btnText, string act)
    {
        this.action = act;
        title.text = label;
        msg.text = des;
        this.buttonText.text = btnText;
    }
    public void PopUpAction()
    {
        Sound(clicked);
        if (this.action.Equals("ok"))
        {

        }
        else if (this.action.Equals("PolicyYes"))
        {
            PlayerPrefs.SetFloat("PolicyAgreed", 1);
        }
        // After the action check, the popup's GameObject is destroyed, removing it from the scene.
        closePopUp();
    }
    public void closePopUp()
    {
        Destroy(this.gameObject);
    }
}
