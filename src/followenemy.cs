/*
 * Steers this object's NavMeshAgent each frame toward one of five players, picked by the index
 * stored under the playerinrange preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class followenemy : MonoBehaviour
{
    public Transform my_player;
   public GameObject player1;
   public GameObject player2;
   public GameObject player3;
   public GameObject player4;
   public GameObject player5;
    private void Update()
    {
		// Any value other than 1 to 5 keeps the previous target.
		int x = PlayerPrefs.GetInt("playerinrange");
		if(x==1)
		{
			my_player=player1.transform;
		}
		if(x==2)
		{
			my_player=player2.transform;
		}
		if(x==3)
		{
			my_player=player3.transform;
		}
		if(x==4)
		{
			my_player=player4.transform;
		}
		if(x==5)
		{
			my_player=player5.transform;
			}
        GetComponent<NavMeshAgent>().destination = my_player.position;
    }
}
