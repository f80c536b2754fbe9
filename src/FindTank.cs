/*
 * Each frame this points the arrow at enemy_base and toggles the tank button by the arrow's
 * distance to it, but only while canAlert is true and enemy_base is set. Start hides the button
 * first, so it appears only once the arrow comes within range.
 */
using UnityEngine;

public class FindTank : MonoBehaviour {
	public enum enemyType
	{
		character,
		tank,
		heli
	};



	public GameObject enemy_base;
	public GameObject enableTank_btn;
	public GameObject tank;
	public GameObject arrow;

	private bool canAlert;

	// Use this for initialization
	void Start () {
		enableTank_btn.SetActive(false);
		canAlert = true;
	}
	
	// Update is called once per frame
	void Update () {

		if(!canAlert || enemy_base == null)
			return;

		if(enemy_base.activeInHierarchy && enemy_base != null)
		{
			arrow.transform.LookAt(enemy_base.transform);
		}

		// Within 10 units the button is shown and the arrow hidden. Beyond 10 units the button is
		// hidden again. At exactly 10 units neither branch runs, so the last state stays.
		if(Vector3.Distance(arrow.transform.position, enemy_base.transform.position) < 10f){
			
			if(!enableTank_btn.activeInHierarchy)
				enableTank_btn.SetActive(true);

			arrow.gameObject.SetActive(false);
		}

		if(Vector3.Distance(arrow.transform.position, enemy_base.transform.position) > 10f)
		{
			if(enableTank_btn.activeInHierarchy)
				enableTank_btn.SetActive(false);
		}
	}

	private void alertAll()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

		foreach(GameObject enemy in enemies){
			enemy.GetComponent<EnemyHealth>().alertSelf();
		}
	}
}
