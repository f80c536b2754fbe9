/*
 * On start this looks up a target object for the selected level through the UniversalController
 * singleton, then turns toward it each frame. Within 20 units it fires a one-time sequence. It
 * alerts tagged enemies, plays a clip on the main camera's AudioSource, starts the heli sounds,
 * enables the VIP heli's TweenPosition and deactivates its own GameObject.
 */
using UnityEngine;

public class FindbaseSample : MonoBehaviour 
{
	public enum enemyType
	{
		character,
		tank,
		heli
	};
	
	public GameObject enemy_base;
	public AudioClip run;
	
	private bool canAlert;
	
	// Use this for initialization
	void Start () 
	{
		enemy_base = Singleton<UniversalController>.Instance.enemy_placement.getTank_poinitng_enemy(Singleton<GameController>.Instance.SelectedLevel).gameObject;
		canAlert = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!canAlert || enemy_base == null)
			return;
		
		if(enemy_base.activeInHierarchy && enemy_base != null)
		{
			transform.LookAt(enemy_base.transform);
		}
		
		if(Vector3.Distance(transform.position, enemy_base.transform.position) < 20f)
		{
			// Clearing canAlert before the sequence makes Update return early from then on, so the
			// sequence runs once.
			canAlert = false;
            alertAll();
            Camera.main.GetComponent<AudioSource>().PlayOneShot(run);
            
            Singleton<UniversalController>.Instance.enemy_sound.HeliSounds();

            Singleton<UniversalController>.Instance.VIP_heli.GetComponent<TweenPosition>().enabled = true;
            this.gameObject.SetActive(false);
		}
	}

    private void alertAll()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (GameObject enemy in enemies)
        {
            // Objects tagged "Enemy" that have no EnemyHealth are skipped rather than
            // dereferenced.
            if (enemy.GetComponent<EnemyHealth>() != null)
            {
                enemy.GetComponent<EnemyHealth>().alertSelf();
            }
        }
    }
}
