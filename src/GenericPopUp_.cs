/*
 * Unity popup that fills its title, message and button texts, plays sounds only when the "Sounds"
 * preference is "True", and on its button stores policy agreement for "PolicyYes" before
 * destroying itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp_ : MonoBehaviour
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
        if (PlayerPrefs.GetString("Sounds").Equals("True"))
            GetComponent<AudioSource>().PlayOneShot(aud);
    }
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
        // action must already be set, by setPopUp or the inspector, before the button is pressed.
        if(this.action.Equals("ok"))
        {

        }
        else if(this.action.Equals("PolicyYes"))
        {
            PlayerPrefs.SetFloat("PolicyAgreed", 1);
        }
        // The one-second delay gives the click sound, played from this object's AudioSource, time
        // to sound.
        Destroy(this.gameObject, 1f);
    }
    public void closePopUp()
    {
        Destroy(this.gameObject);
    }
}
