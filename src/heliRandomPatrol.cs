/*
 * Moves a NavMeshAgent between waypoints chosen at random. Start collects the children of the
 * scene object named Waypoints and sends the agent to one of them. It then starts a coroutine that
 * checks for arrival every frame and picks the next target.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class heliRandomPatrol : MonoBehaviour
{
    public GameObject[] waypoints;                             // The Waypoint GameObjects
    private int currentWp;                                     // To hold the current waypoint the AI is going towards
    public float acuuracyWp = 5.0f;

    public bool isPatroling;
    void Start()
    {
        waypoints = new GameObject[GameObject.Find("Waypoints").transform.childCount];
        for (int i = 0; i < GameObject.Find("Waypoints").transform.childCount; i++)
        {
            waypoints[i] = GameObject.Find("Waypoints").transform.GetChild(i).gameObject;
        }
        isPatroling = true;

        // Integer Random.Range excludes the upper bound, so with 4 waypoints the index falls
        // between 0 and 3.
        currentWp = Random.Range(0, waypoints.Length);
        
         gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(waypoints[currentWp].transform.position);
        Debug.LogError(currentWp);
        StartCoroutine(Patrol());
    }

    IEnumerator Patrol()
    {
        while (true)
        {
            if (waypoints.Length > 0)
            {
                // The straight-line distance, height included, is compared with the agent's
                // stopping distance, so arrival is judged here rather than from the agent's path
                // state.
                if (Vector3.Distance(transform.position, waypoints[currentWp].transform.position) <= gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance)
                {
                    Debug.LogError("checkpoint reached");
                    // The new pick can repeat the current waypoint; the agent then stays put and
                    // the check fires again the next frame.
                    currentWp = Random.Range(0, waypoints.Length); 
                        if (gameObject.GetComponent<Animator>())
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("walk");
                    }
                    gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(waypoints[currentWp].transform.position);

                }

                
            }
            yield return new WaitForEndOfFrame();
        }
    }
   
}
