// Plays the game as Unity's player would host it: loads the menu and plays through the loading screen into the battle.
using System;
using System.Linq;
using Invector;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// How many Host.Log lines Show has already printed, so that each step prints only the lines
    /// its own frames added.
    /// </summary>
    static int printed;

    public static void Main()
    {
        Host.Reset();
        Scenes.Register();
        Host.LoadScene("menu");
        Host.RunFrames(1);
        Show("The menu starts with the policy pop-up");
        UnityEngine.Object.FindObjectOfType<MyPopup>().PopUpAction();
        Host.RunSeconds(3);
        Show("Agreed to the policy (PolicyAgreed = " + PlayerPrefs.GetFloat("PolicyAgreed") + "), 3 s later");
        var menu = UnityEngine.Object.FindObjectOfType<main_menu>();
        // Each Scenes.Click clicks the rectangle's centre and then runs one frame, so the OnGUI
        // that draws the button sees the click before the next step.
        Scenes.Click(menu.play_btnR);
        Show("Play");
        Scenes.Click(menu.mission_selection_btnR[0]);
        Show("First mission");
        // In Scenes.Menu's layout, index 1 is the grid's top-left button at (165, 200), while
        // index 0 sits apart at (965, 10).
        Scenes.Click(menu.level_btnR[1]);
        Show("Level 1");
        Scenes.Click(UnityEngine.Object.FindObjectOfType<store>().play_btnR);
        Show("The store's play");

        Host.RunFrames(1);
        UnityEngine.Object.FindObjectOfType<LoadingBar1>().ContinueBtnPressed();
        // The Player object is made only by the battle builder, so this loop prints the fill
        // amount on each frame until the battle is built.
        while (GameObject.Find("Player") == null)
        {
            Console.WriteLine("   loading bar at " + GameObject.Find("Fill").GetComponent<UnityEngine.UI.Image>().fillAmount);
            Host.RunFrames(1);
        }
        Show("Continue on the loading screen, into the battle");

        var player = GameObject.Find("Player");
        Host.RunFrames(1);
        // The player walks 4 units a second along its forward axis, one frame at a time, for as
        // long as a BaseFinder is still found.
        while (GameObject.Find("BaseFinder") != null)
        {
            player.transform.Translate(Vector3.forward * 4 * Time.deltaTime);
            Host.RunFrames(1);
        }
        Host.RunSeconds(1.2f);
        Show("The player walks to " + player.transform.position + ", within 20 units of level " + Singleton<GameController>.Instance.SelectedLevel + "'s base: soldiers alerted");
        // Sixteen half-second steps make the 8 s, and each step first fires the animation events
        // of every soldier that is then attacking.
        for (int i = 0; i < 16; i++)
        {
            Scenes.AnimationEvents();
            Host.RunSeconds(0.5f);
        }
        Show("8 s of battle, the attack clips' events firing; soldiers at " + string.Join(" ", GameObject.FindGameObjectsWithTag("Enemy").Select(s => s.transform.position)));

        var soldier = GameObject.Find("Soldier0").GetComponent<Enemy_Controller>();
        while (!soldier.Dead)
        {
            // Each shot is a 10-damage bullet that starts 1 unit ahead of the player at a height
            // of 1.6 and is aimed 1 unit above Soldier0's feet, with 1.5 s between shots.
            Scenes.Shoot(soldier.Bullet, player.transform.position + new Vector3(0, 1.6f, 1), soldier.transform.position + new Vector3(0, 1, 0), 10);
            Host.RunSeconds(1.5f);
            Console.WriteLine("   Soldier0 life " + soldier.Life + ", bar " + soldier.EnemyLife.transform.localScale.x);
        }
        Show("The player fires at Soldier0 until it dies");

        var bag = GameObject.Find("PunchingBag");
        for (int i = 0; i < 3; i++)
        {
            // The bag starts with 30 health, so three 10-point hits bring it to 0; each hit lands
            // 0.5 to the side of and 1 above the bag's position.
            bag.GetComponent<vCharacter>().ApplyDamage(new Damage { hitPosition = bag.transform.position + new Vector3(0.5f, 1, 0), value = 10 });
            Host.RunFrames(1);
            Console.WriteLine("   bag velocity " + bag.GetComponent<Rigidbody>().velocity + ", hanging " + (bag.GetComponent<SpringJoint>().connectedBody != null));
        }
        Show("The punching bag is hit three times");
    }

    // Prints the step, what its frames wrote to the log and what the screen shows.
    static void Show(string step)
    {
        Console.WriteLine("== " + step);
        foreach (var line in Host.Log.Skip(printed))
        {
            Console.WriteLine("   " + line);
        }
        printed = Host.Log.Count;
        Console.WriteLine("   screen: " + string.Join(", ", Host.Drawn));
    }
}
