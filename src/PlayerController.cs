/*
 * Holds the ball, which Scene.Build places under the player.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public BallController ballController;
}
