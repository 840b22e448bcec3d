/*
 * Routes a trigger hit by the collider named rugby_player_0 to its TutPlayer: TutTry when isTry is
 * set, otherwise TutCollide.
 */
using UnityEngine;

public class TutCol: MonoBehaviour
{
	public bool isTry = false;
	
	void OnTriggerEnter2D(Collider2D playCollider)
	{
		string playName = playCollider.name;
		
		if (playName == "rugby_player_0")
		{
			if (!isTry)
			{
				playCollider.GetComponent<TutPlayer>().TutCollide();
			}
			else
			{
				playCollider.GetComponent<TutPlayer>().TutTry();
			}
		}
	}
}
