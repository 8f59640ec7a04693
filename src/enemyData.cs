using UnityEngine;

/// <summary>
/// Holds combat settings only; nothing in this class reads or changes these fields.
/// </summary>
public class enemyData : MonoBehaviour
{

	public float followDistance; // the distance the enemy must be within for the enemy to follow the player instead of the next way point
	public float Attack; // the speed the enemy will attack at 
	public float attackThreshold; // this attack threshhold is the length of the attack animation that must play entirely before the enemy can perform the next attack or toggle to a different stance
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
