using System.Linq;
using Invector;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BattleTests
{
    // The battle scene as the menu leaves it: level 1 selected.
    static void Battle(System.Action beforeStart = null)
    {
        // Must come first: it removes every object and clears scenes, PlayerPrefs and the log, and
        // reseeds Random with 1, so each test starts alike and draws the same numbers.
        Host.Reset();
        Scenes.Register();
        Singleton<GameController>.Instance.SelectedLevel = 1;
        Host.LoadScene("1");
        // Runs after the build but before any frame, so no Start has run; an object switched off
        // here gets its Start only on the first frame after it is switched back on.
        beforeStart?.Invoke();
        Host.RunFrames(1);
    }

    static Enemy_Controller Soldier(int type) => GameObject.Find("Soldier" + type).GetComponent<Enemy_Controller>();

    static GameObject Flash(Enemy_Controller enemy) => enemy.EnemyWeapon[enemy.EnemyType].transform.Find("Nosel").Find("Flash").gameObject;

    /// <summary>
    /// Compares unit vectors, so 1e-3 allows roughly 0.06 degrees; a target at the transform's own
    /// position normalizes to zero, lies 1 away and fails.
    /// </summary>
    static bool Faces(Transform from, Vector3 to) => Vector3.Distance(from.forward, (to - from.position).normalized) < 1e-3f;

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

        // Only 0.2 on z separates the positions: the frame at -20.1 must keep BaseFinder, the 61
        // frames of 1.22 s at -19.9 must remove it.
        player.transform.position = new Vector3(0, 0, -19.9f);
        Host.RunSeconds(1.22f);
        Assert.Null(GameObject.Find("BaseFinder"));
        Assert.All(Enumerable.Range(0, 5), i => Assert.True(Soldier(i).Alert));
        Assert.True(heli.GetComponent<TweenPosition>().enabled);
        Assert.True(heli.transform.position.z > -80);
        Assert.Contains("Main Camera plays run", Host.Log);
        Assert.Contains("UniversalController plays heli", Host.Log);
    }

    [Fact]
    public void EachTypeArmsItsWeaponLifeAndAnimatorAndHidesItsOwnFlash()
    {
        GameObject late = null;
        // Soldier4 is off through the first frame, so its setup runs late, on the frame after
        // reactivation; that late setup must still arm it and leave Soldier2's shown flash on.
        Battle(() => (late = GameObject.Find("Soldier4")).SetActive(false));
        Soldier(2).SendMessage("Call_Player_Rifle_Muzzle");
        late.SetActive(true);
        Host.RunFrames(1);
        Assert.True(Flash(Soldier(2)).activeSelf);
        Soldier(2).SendMessage("Stop_Player_Rifle_Muzzle");

        // By type: 0 and 1 have 40 life, Weapons 1 and the pistol flash; 2 to 4 have 60 life,
        // Weapons 2 and the rifle flash.
        int[] lives = { 40, 40, 60, 60, 60 }, weapons = { 1, 1, 2, 2, 2 };
        for (int type = 0; type < 5; type++)
        {
            var enemy = Soldier(type);
            Assert.Equal(lives[type], enemy.Life);
            Assert.True(enemy.EnemyWeapon[type].activeSelf && enemy.DeadBody_Weapon[type].activeSelf);
            Assert.Same(enemy.EnemyWeapon[type].transform.Find("Nosel").gameObject, enemy.EnemyNosel);
            Assert.Equal(weapons[type], enemy.GetComponent<Animator>().GetInteger("Weapons"));
            Assert.Same(Flash(enemy), type < 2 ? enemy.PistolMuzzleFlash : enemy.RifleMuzzleFlash);
            Assert.False(Flash(enemy).activeSelf);
        }
    }

    [Fact]
    public void APatrolWalksFiveAndAHalfSecondsIdlesFiveThenTurnsAbout()
    {
        Battle();
        var soldier = GameObject.Find("Soldier0").transform;
        var animator = soldier.GetComponent<Animator>();
        Assert.True(animator.GetBool("MoveForward"));
        Host.RunSeconds(5.5f);
        Assert.Equal(-6.9f, soldier.position.z, 2);
        Assert.False(animator.GetBool("MoveForward"));
        Host.RunSeconds(5);
        Assert.Equal(-6.9f, soldier.position.z, 2);
        Assert.True(animator.GetBool("MoveForward"));
        Host.RunSeconds(1);
        // One more second, 50 frames, moves the soldier 1.25 units toward +z, from -6.9 to -5.65.
        Assert.Equal(-5.65f, soldier.position.z, 2);
    }

    [Fact]
    public void AlertedSoldiersOfDestinationsOneToThreeTakeCoverThenFireCrouchAndStrafe()
    {
        Battle();
        Enemy_Controller crouching = Soldier(1), right = Soldier(2), left = Soldier(3);
        crouching.Alert = right.Alert = left.Alert = true;
        // Checks fall at 2 s (at z -5, firing, agent off), 5.5 s (crouched, collider 1.05 high), 7
        // s (right at x -2, left at x 5), 10.5 s (firing, 1.4 high) and 13 s (right at 0, left at
        // 3), so each strafer covers 2 units from 7 to 13 s.
        Host.RunSeconds(2);
        foreach (var enemy in new[] { crouching, right, left })
        {
            Assert.Equal(-5f, enemy.transform.position.z, 1);
            Assert.True(enemy.GetComponent<Animator>().GetBool("Attack"));
            Assert.False(enemy.EnemySoldier_Nav.enabled);
        }
        Host.RunSeconds(3.5f);
        Assert.True(crouching.GetComponent<Animator>().GetBool("TakeCover"));
        Assert.False(crouching.GetComponent<Animator>().GetBool("Attack"));
        Assert.Equal(1.05f, crouching.GetComponent<BoxCollider>().size.y);
        Host.RunSeconds(1.5f);
        Assert.Equal(-2f, right.transform.position.x, 1);
        Assert.Equal(5f, left.transform.position.x, 1);
        Host.RunSeconds(3.5f);
        Assert.True(crouching.GetComponent<Animator>().GetBool("Attack"));
        Assert.Equal(1.4f, crouching.GetComponent<BoxCollider>().size.y);
        Host.RunSeconds(2.5f);
        Assert.Equal(0f, right.transform.position.x, 1);
        Assert.Equal(3f, left.transform.position.x, 1);
    }

    [Fact]
    public void AlertedSoldiersOfDestinationsZeroAndFourHoldAndFourFacesAndFiresAtThePlayer()
    {
        Battle();
        Enemy_Controller patrol = Soldier(0), holder = Soldier(4);
        patrol.Alert = holder.Alert = true;
        Host.RunFrames(1);
        Assert.True(patrol.EnemySoldier_Nav.enabled);
        Assert.True(holder.GetComponent<Animator>().GetBool("Attack"));
        var player = GameObject.Find("Player").transform;
        player.position = new Vector3(30, 0, -30);
        Vector3 held = patrol.transform.position;
        Host.RunSeconds(11);
        Assert.True(Faces(holder.transform, player.position));
        Assert.Equal(-1f, patrol.transform.forward.z, 3);
        Assert.Equal(0f, Vector3.Distance(held, patrol.transform.position));
    }

    [Fact]
    public void AttackEventsShootBulletsFromTheMuzzleThatDamageThePlayerUnlessDeadOrThePlayerIsGone()
    {
        Battle();
        var player = GameObject.Find("Player");
        var hits = player.GetComponent<PlayerHits>();
        // Type, message weapon word and expected bullet damage: pistol 0.1 from type 1, rifle 0.15
        // from type 4.
        foreach (var (type, weapon, damage) in new[] { (1, "Pistol", 0.1f), (4, "Rifle", 0.15f) })
        {
            var enemy = Soldier(type);
            float before = hits.taken;
            enemy.SendMessage("Call_Player_" + weapon + "_Muzzle");
            var bullet = GameObject.Find("Bullet(Clone)");
            Assert.True(Flash(enemy).activeSelf);
            Assert.Equal("EnemyBullet", bullet.tag);
            Assert.Equal(damage, bullet.GetComponent<Bullet>().BulletDamage);
            Assert.Equal(0f, Vector3.Distance(enemy.EnemyNosel.transform.position, bullet.transform.position), 3);
            Assert.True(Faces(bullet.transform, GameObject.Find("PlayerPlayerBody").transform.position));
            Host.RunSeconds(2.5f);
            // Uses == so the stub's Object operator counts the destroyed bullet as null;
            // Assert.Null takes an object and would see the live reference.
            Assert.True(bullet == null);
            Assert.Equal(damage, hits.taken - before, 4);
            // Set after the first shot only; the log checks below expect Soldier1's fire sound and
            // none for Soldier4's.
            PlayerPrefs.SetString("Sound", "yes");
        }
        Assert.Contains("Soldier1 plays EnemyFire0", Host.Log);
        Assert.DoesNotContain("Soldier4 plays EnemyFire4", Host.Log);

        // With no object named Player, and then from a dead soldier, a shot must spawn nothing; no
        // frame runs, so any bullet spawned here would still be found.
        player.name = "Hero";
        Soldier(4).SendMessage("Call_Player_Rifle_Muzzle");
        player.name = "Player";
        Soldier(1).Die();
        Soldier(1).SendMessage("Call_Player_Pistol_Muzzle");
        Assert.Null(GameObject.Find("Bullet(Clone)"));
    }

    [Fact]
    public void PlayerBulletsLowerLifeAndTheBarAndTheEmptyingHitKills()
    {
        Battle();
        var enemy = Soldier(1);
        for (int hit = 1; hit <= 4; hit++)
        {
            Assert.False(enemy.Dead);
            Scenes.Shoot(enemy.Bullet, new Vector3(0, 1.6f, -38.5f), enemy.transform.position + new Vector3(0, 0.9f, 0), 10);
            Host.RunSeconds(2.2f);
            Assert.Equal(40 - hit * 10, enemy.Life);
            // Each hit takes 10 life and 0.2 of the bar: after hits 1 to 4, life is 30, 20, 10, 0
            // and the bar 0.8, 0.6, 0.4, 0.2.
            Assert.Equal(1 - hit * 0.2f, enemy.EnemyLife.transform.localScale.x, 4);
        }
        Assert.True(enemy.Dead && enemy.DeadBody.activeSelf && !enemy.DestroyedBody.activeSelf);
        Assert.False(enemy.enabled || enemy.GetComponent<BoxCollider>().enabled || enemy.EnemySoldier_Nav.enabled);
        Assert.Null(enemy.DeadBody_Weapon[1].transform.parent);
        Assert.Contains(Host.Log, l => l.StartsWith("Soldier1 plays EnemyDie"));
    }

    [Fact]
    public void TheTankButtonShowsWithinTenUnitsOfTheBaseAndHidesBeyond()
    {
        Battle();
        var finder = Object.FindObjectOfType<FindTank>();
        var player = GameObject.Find("Player").transform;
        Assert.False(finder.enableTank_btn.activeSelf);
        Assert.True(Faces(finder.arrow.transform, finder.enemy_base.transform.position));
        player.position = new Vector3(0, 0, -9);
        Host.RunFrames(1);
        Assert.True(finder.enableTank_btn.activeSelf);
        Assert.False(finder.arrow.activeSelf);
        player.position = new Vector3(0, 0, -30);
        Host.RunFrames(1);
        Assert.False(finder.enableTank_btn.activeSelf);
    }

    [Fact]
    public void TheAimerKeepsPointingAtTheCivil()
    {
        Battle();
        var aimer = GameObject.Find("CivilAimer").transform;
        var civil = GameObject.Find("Civil").transform;
        Assert.True(Faces(aimer, civil.position));
        civil.position = new Vector3(20, 0, 5);
        Host.RunFrames(1);
        Assert.True(Faces(aimer, civil.position));
    }

    [Fact]
    public void BodyPartsLinkTheirSoldierAndThePlayer()
    {
        Battle();
        var part = GameObject.Find("Soldier3").transform.Find("Body").GetComponent<EnemyBodyCollision>();
        Assert.Same(Soldier(3), part.EC);
        Assert.Same(GameObject.Find("Player"), part.Player);
    }

    [Fact]
    public void ThePunchingBagIsPushedByHitsAndReleasedWhenHealthReachesZero()
    {
        Battle();
        var bag = GameObject.Find("PunchingBag");
        var body = bag.GetComponent<Rigidbody>();
        var joint = bag.GetComponent<SpringJoint>();
        var hit = new Damage { hitPosition = bag.transform.position + new Vector3(0.5f, 1, 0), value = 10 };
        bag.GetComponent<vCharacter>().ApplyDamage(hit);
        // The checks imply 0.25 of push per damage point, away from the hit on +x: 10 gives -2.5,
        // the next 20 adds -5 for -7.5.
        Assert.Equal(-2.5f, body.velocity.x, 4);
        Assert.NotNull(joint.connectedBody);

        hit.value = 20;
        bag.GetComponent<vCharacter>().ApplyDamage(hit);
        // A frame runs so that any Destroy queued by the hit, which the host applies at the
        // frame's end, has taken effect.
        Host.RunFrames(1);
        Assert.Equal(-7.5f, body.velocity.x, 4);
        Assert.Null(joint.connectedBody);
        Assert.Null(GameObject.Find("BagBlocker"));
        Assert.Null(bag.GetComponent<vCharacter>());
        Assert.NotNull(bag.GetComponent<vPunchingBag>());
    }
}
