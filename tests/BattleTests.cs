using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BattleTests
{
    // The battle scene as the menu leaves it: level 1 selected.
    static void Battle()
    {
        Host.Reset();
        Scenes.Register();
        Singleton<GameController>.Instance.SelectedLevel = 1;
        Host.LoadScene("1");
        Host.RunFrames(1);
    }

    [Fact]
    public void WithinTwentyUnitsOfTheBaseTheFinderAlertsTheSoldiersStartsTheHeliAndHides()
    {
        Battle();
        new GameObject("Decoy").tag = "Enemy";
        var player = GameObject.Find("Player");
        var heli = GameObject.Find("VIP_Heli");
        player.transform.position = new Vector3(0, 0, -20.1f);
        Host.RunFrames(1);
        Assert.NotNull(GameObject.Find("BaseFinder"));

        player.transform.position = new Vector3(0, 0, -19.9f);
        Host.RunSeconds(1.22f);
        Assert.Null(GameObject.Find("BaseFinder"));
        Assert.All(Enumerable.Range(0, 5), i => Assert.True(GameObject.Find("Soldier" + i).GetComponent<Enemy_Controller>().Alert));
        Assert.True(heli.GetComponent<TweenPosition>().enabled);
        Assert.True(heli.transform.position.z > -80);
        Assert.Contains("Main Camera plays run", Host.Log);
        Assert.Contains("UniversalController plays heli", Host.Log);
    }
}
