using System;
using System.Collections.Generic;
using UnityEngine;
using RProject;

/// <summary>
/// The player's side of a round: its cameras and ball, and the boosts it owns and has in use.
/// Every change of the boost counts raises BoostChange.
/// </summary>
public class MainCharacterController : MonoBehaviour
{
    [HideInInspector]
    public event Action BoostChange;

    public CameraController cameraController;
    public PlayerController playerController;

    private Dictionary<ItemType, int> dicInvenBoot = new Dictionary<ItemType, int>();
    private Dictionary<ItemType, int> dicActiveBoot = new Dictionary<ItemType, int>();

    public int GetAmountInvenBoot(ItemType type)
    {
        return GetAmount(dicInvenBoot, type);
    }

    public int GetAmountActiveBoot(ItemType type)
    {
        return GetAmount(dicActiveBoot, type);
    }

    public void AddBoot(ItemType type, int amount)
    {
        dicInvenBoot[type] = GetAmountInvenBoot(type) + amount;
        OnBoostChange();
    }

    public void UseBoot(ItemType type)
    {
        MoveOne(dicInvenBoot, dicActiveBoot, type);
    }

    public void UnUseBoot(ItemType type)
    {
        MoveOne(dicActiveBoot, dicInvenBoot, type);
    }

    /// <summary>
    /// The boosts in use are spent: they are dropped, not returned to the inventory.
    /// </summary>
    public void ClearUsedBoots()
    {
        dicActiveBoot.Clear();
        OnBoostChange();
    }

    private int GetAmount(Dictionary<ItemType, int> dic, ItemType type)
    {
        int amount = 0;
        dic.TryGetValue(type, out amount);
        return amount;
    }

    private void MoveOne(Dictionary<ItemType, int> from, Dictionary<ItemType, int> to, ItemType type)
    {
        if (GetAmount(from, type) > 0)
        {
            from[type]--;
            to[type] = GetAmount(to, type) + 1;
            OnBoostChange();
        }
    }

    private void OnBoostChange()
    {
        if (BoostChange != null)
        {
            BoostChange();
        }
    }
}
