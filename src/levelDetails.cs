/*
 * Holds per-level references set in the Inspector, namely player, timer, pickup point, finish
 * points and a string; it runs no logic.
 */
using UnityEngine;

public class levelDetails : MonoBehaviour
{
    public Transform player;
    public float timer;
    public Transform PizzaPickPoint;
    public GameObject[] FinishPoint;
    public Transform PizzaBoy;
    public string mainString;

    void Start()
    {

    }

    void Update()
    {

    }
}
