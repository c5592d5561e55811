/*
 * A single shared question dialog. ShowMe activates it, shows only the arrGroup entry at the
 * message type's index, sets the texts and stores the two callbacks, replacing any earlier ones.
 * The buttons hide the dialog and then call the matching callback, while Back only hides it. A
 * status change to Menu hides the dialog without calling either callback.
 */
using System;
using UnityEngine;

public class NoticeViewController : SingletonMono<NoticeViewController>
{

	public UILabel txtTitle1;
	public UILabel txtTitle2;
	public UILabel txtCaption;
    public GameObject[] arrGroup;
    public GameObject guiAll;

    /// <summary>
    /// The callbacks stay stored after the dialog hides and are replaced only by the next ShowMe.
    /// </summary>
    event Action YesAction;
    event Action NoAction;
	
	// Use this for initialization
    void Start ()
    {
        GameManager.instance.StatusChange += OnSttGameChange;
	}

    private void OnSttGameChange()
    {
        if (GameManager.instance.currentStatus == RProject.GameStatus.Menu)
        {
            Hide();
        }
    }

    public void ShowMe(RProject.RMessageType type, string title1, string caption, Action yesAction, Action noAction)
    {
        ShowMe(type, title1, string.Empty, caption, yesAction, noAction);
    }

    public void ShowMe(RProject.RMessageType type, string title1, string title2, string caption, Action yesAction, Action noAction)
    {
        guiAll.SetActiveRecursively(true);
        foreach (var item in arrGroup)
        {
            item.SetActiveRecursively(false);
        }
        // The message type's integer value must be a valid index into arrGroup.
        arrGroup[(int)type].SetActiveRecursively(true);
        YesAction = yesAction;
        NoAction = noAction;
        txtTitle1.text = title1;
        txtTitle2.text = title2;
        txtCaption.text = caption;
    }

    public void Hide()
    {
        guiAll.SetActiveRecursively(false);
    }

    //Events Outside
    private void BackClick()
    {
        Debug.Log("BackClick");
        Hide();
    }

    private void CancelClick()
    {
        Debug.Log("CancelClick");
        Hide();
        if (NoAction != null)
        {
            NoAction();
        }
    }

    private void ApplyClick()
    {
        Debug.Log("ApplyClick");
        // Hide runs before the callback, so a callback may show a new dialog.
        Hide();
        if (YesAction != null)
        {
            YesAction();
        }
    }

    private void OkClick()
    {
        Debug.Log("OkClick");
        // Same order as ApplyClick: hide first, then the yes callback.
        Hide();
        if (YesAction != null)
        {
            YesAction();
        }
    }

}
