using UnityEngine;

/// <summary>
/// The store screen on the menu object: while is_store_selected the menu hides and this screen
/// shows, with a way back to the menu and a way to play.
/// </summary>
public class store : MonoBehaviour
{
    public bool is_store_selected = false;
    public Texture2D store_bg;
    public GUIStyle back_btn;
    public Rect back_btnR;
    public GUIStyle play_btn;
    public Rect play_btnR;

    void OnGUI()
    {
        if (!is_store_selected)
        {
            return;
        }
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 1280f, Screen.height / 800f, 1));
        GUI.DrawTexture(new Rect(0, 0, 1280, 800), store_bg);
        if (GUI.Button(back_btnR, string.Empty, back_btn))
        {
            Camera.main.SendMessage("Click");
            is_store_selected = false;
        }
        if (GUI.Button(play_btnR, string.Empty, play_btn))
        {
            Camera.main.SendMessage("Click");
            GetComponent<main_menu>().start_play();
        }
    }
}
