/*
 * Holds the ball's collider, which Scene.Build adds in code.
 */
using UnityEngine;

public class BallController : MonoBehaviour
{
    public Collider myCollider;
}
