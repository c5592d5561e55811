/*
 * Shows one boost item's name, description, icon, owned amount and a status button, with its
 * config looked up once in Start by the item type's integer value. RefreshUI reads the owned and
 * active counts from GameManager and picks one of three button states. BtnSttClick reads the same
 * counts and acts on the state they give, so the label and the action always match. The view
 * repaints only when OnBoostChange is called from outside. Buying with no stock goes through a
 * confirm dialog and then a rewarded video.
 */
using UnityEngine;

public class BoostItemViewController : MonoBehaviour
{
    //Cau hinh outside
    public RProject.ItemType mytype = RProject.ItemType.FireBall;
    //Cau hinh inside
    public UILabel lbName;
    public UILabel lbAmount;
    public UILabel lbDes;
    public UILabel lbStt;
    public UISprite spIcon;
    public UISprite spStt;
    public UISprite spOver;
    /// <summary>
    /// Stays null when no config matches the type. In that case RefreshUI and BtnSttClick return at
    /// once and the labels keep their prefab values.
    /// </summary>
    private BoostConfig myConfig = null;


    // Use this for initialization
    void Start()
    {
        if (myConfig == null)
        {
            myConfig = ConfigManager.instance.configBoost.GetConfigById((int)mytype);
        }
        if (myConfig == null)
        {
            return;
        }
        lbName.text = myConfig.name;
        lbDes.text = myConfig.des;
        spIcon.spriteName = myConfig.icon;
        spIcon.MakePixelPerfect();
        RefreshUI();
    }

    private void RefreshUI()
    {
        if (myConfig == null)
        {
            return;
        }
        int amountInven = GameManager.instance.GetAmountInvenBoot(mytype);
        int amountUsed = GameManager.instance.GetAmountActiveBoot(mytype);
        // There are three states. Any active amount shows the used text with the overlay; none
        // active but some owned shows the use text; neither shows the buy text. The overlay is
        // shown or hidden by scaling it to one or to zero.
        if (amountUsed != 0)
        {
            lbStt.text = myConfig.strused;
            spOver.gameObject.transform.localScale = Vector3.one;
            spStt.spriteName = "ButtonOrgrane";
        }
        else
        {
            spOver.gameObject.transform.localScale = Vector3.zero;
            if (amountUsed == 0 && amountInven != 0)
            {
                lbStt.text = myConfig.struse;
                spStt.spriteName = "ButtonGreen";
            }
            else if (amountUsed == 0 && amountInven == 0)
            {
                lbStt.text = myConfig.strbuy;
                spStt.spriteName = "ButtonYellow";
            }
        }
        // The owned count is shown in every state, e.g. 3 owned gives " x 3".
        lbAmount.text = " x " + amountInven.ToString();
    }

    public void OnBoostChange()
    {
        RefreshUI();
    }

    private void BtnInfoOpenClick()
    {
        // Each info button replays only the tweens of its own group, from the start: group 1 on
        // open, group 2 on close. Tweens in other groups are left as they are.
        UITweener[] gotweeners = gameObject.transform.GetComponentsInChildren<UITweener>();
        foreach (UITweener item in gotweeners)
        {
            if (item.tweenGroup == 1)
            {
                item.ResetToBeginning();
                item.Play(true);
            }
        }
    }
    private void BtnInfoCloseClick()
    {
        UITweener[] gotweeners = gameObject.transform.GetComponentsInChildren<UITweener>();
        foreach (UITweener item in gotweeners)
        {
            if (item.tweenGroup == 2)
            {
                item.ResetToBeginning();
                item.Play(true);
            }
        }
    }

    private void BtnSttClick()
    {
        if (myConfig == null)
        {
            return;
        }
        int amountInven = GameManager.instance.GetAmountInvenBoot(mytype);
        int amountUsed = GameManager.instance.GetAmountActiveBoot(mytype);
        
        // Mirrors the state choice in RefreshUI: if a boost is active, it is taken back; if some
        // are owned, one is used; if neither, a video is offered for one more.
        if (amountUsed != 0)
        {
            GameManager.instance.UnUseBoot(mytype);
        }
        else if (amountUsed == 0 && amountInven != 0)
        {
            GameManager.instance.UseBoot(mytype);
        }
        else if (amountUsed == 0 && amountInven == 0)
        {
            NoticeViewController.instance.ShowMe(RProject.RMessageType.Question, "Confirm", "Watch short video for 1 boost " + myConfig.name, () =>
            {
                BuyThisItemByAds();
            }, null);
        }
    }

    private void BuyThisItemByAds()
    {
        // Only FireBall, ExtraScore and Shield start a video; any other type does nothing. One
        // boost is added only when the video ends with no error. Nothing here calls RefreshUI,
        // which runs only through OnBoostChange.
        switch (mytype)
        {
            case RProject.ItemType.FireBall:
                AdsManager.instance.ShowVideo((result) =>
                {
                    if (result == AdsManager.AdsVideoEndError.None)
                    {
                        GameManager.instance.mainCharacterController.AddBoot(RProject.ItemType.FireBall, 1);
                    }
                });
                break;
            case RProject.ItemType.ExtraScore:
                AdsManager.instance.ShowVideo((result) =>
                {
                    if (result == AdsManager.AdsVideoEndError.None)
                    {
                        GameManager.instance.mainCharacterController.AddBoot(RProject.ItemType.ExtraScore, 1);
                    }
                });
                break;
            case RProject.ItemType.Shield:
                AdsManager.instance.ShowVideo((result) =>
                {
                    if (result == AdsManager.AdsVideoEndError.None)
                    {
                        GameManager.instance.mainCharacterController.AddBoot(RProject.ItemType.Shield, 1);
                    }
                });
                break;
        }
    }
}
