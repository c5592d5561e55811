using UnityEngine;

/// <summary>
/// Spawns warning objects under itself from the Prefabs/Warning prefab.
/// </summary>
public class WarningController : MonoBehaviour
{
    public WarningObjectController SpawnWarnigObject(RProject.Warning warning)
    {
        GameObject go = Instantiate(Resources.Load("Prefabs/Warning")) as GameObject;
        go.transform.parent = transform;
        WarningObjectController warningObject = go.GetComponent<WarningObjectController>();
        warningObject.warning = warning;
        return warningObject;
    }
}
