/*
 * Hosts the boost shop screen and passes one boost-change signal on to every item view. Start
 * subscribes to the game status and, if a main character exists at that moment, to its boost
 * changes. Each item in arrItemView is hooked to this class's own BoostChange event, so one change
 * refreshes all of them. When the status leaves BoostShop, the handlers are removed and the screen
 * object is destroyed at once.
 */
using System;
using UnityEngine;

public class BoostViewController : MonoBehaviour
{
    [HideInInspector]
    public event Action BoostChange;

    public GameObject goShow;
    public BoostItemViewController[] arrItemView;

    // Use this for initialization
	void Start ()
    {
        GameManager.instance.StatusChange += OnSttGameChange;
        if (GameManager.instance.mainCharacterController != null)
        {
            GameManager.instance.mainCharacterController.BoostChange += OnBoostChange;
        }
        foreach (BoostItemViewController item in arrItemView)
        {
            BoostChange += item.OnBoostChange;
        }
	}

    private void OnSttGameChange()
    {
        if (GameManager.instance.currentStatus != RProject.GameStatus.BoostShop)
        {
            // Unsubscribing before DestroyImmediate keeps GameManager from calling into a
            // destroyed view on later status changes.
            GameManager.instance.StatusChange -= OnSttGameChange;
            if (GameManager.instance.mainCharacterController != null)
            {
                GameManager.instance.mainCharacterController.BoostChange -= OnBoostChange;
            }
            if (gameObject != null)
            {
                DestroyImmediate(gameObject);
            }
        }
    }

    private void OnBoostChange()
    {
        if (BoostChange != null)
        {
            BoostChange();
        }
    }

    private void BackClick()
    {
        GameManager.instance.SetStatus(RProject.GameStatus.Menu);
    }

    private void PlayClick()
    {
        GameManager.instance.PlayerReplay();
        GameManager.instance.SetAllStatus(RProject.AllStatus.ButtonPlay);
    }

	public void ShowMe (RProject.GameStatus parentStt)
	{
        
	}
}
