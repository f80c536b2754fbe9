using UnityEngine;

public class EnemyPointingAI : MonoBehaviour {
	private bool enemyPointingOne;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
