using UnityEngine;

/// <summary>
/// Keeps this object's forward axis aimed at the civil object, both on the first frame and every
/// frame after it.
/// </summary>
public class EnemyPointingCivil : MonoBehaviour {
	
	public GameObject civil;
	// Use this for initialization
	void Start () {
		transform.LookAt(civil.transform);
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(civil.transform);
	}
}
