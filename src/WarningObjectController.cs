/*
 * Records which side, Left or Right, a spawned warning shows.
 */
using UnityEngine;

public class WarningObjectController : MonoBehaviour
{
    public RProject.Warning warning;
}
