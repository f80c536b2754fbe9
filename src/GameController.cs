using UnityEngine;

public class GameController : Singleton<GameController>
{
    // The level chosen in the menu, counted from 1; the battle reads it.
    public int SelectedLevel;
}
