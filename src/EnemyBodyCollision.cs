using UnityEngine;

/// <summary>
/// Holds references for an enemy body part; Enemy must be assigned for Start to find its
/// controller.
/// </summary>
public class EnemyBodyCollision : MonoBehaviour
{
    public GameObject Enemy;
    public GameObject Player;
    public Enemy_Controller EC;
    public int Health;
	// Use this for initialization
	void Start ()
    {
        Player = GameObject.Find("Player");
        EC = Enemy.GetComponent<Enemy_Controller>();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
