/*
 * Records the player's position on waking and moves the player back there on ResetPlayer; the last
 * one to wake is instance.
 */
using UnityEngine;

public class ShootingPlayerController : MonoBehaviour
{

    public static ShootingPlayerController instance;

    private Vector3 startPosition;

    void Awake()
    {
        instance = this;
        startPosition = transform.position;
    }

    public void ResetPlayer()
    {
        transform.position = startPosition;
    }
}
