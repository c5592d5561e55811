/*
 * Fills a flag sprite and a team name label from the home team config, or from the guest config
 * when isHome is false, using the short name when isShort is set. If no home config is available,
 * nothing is filled, even for a guest flag; either field may be left unset.
 */
using UnityEngine;

public class FlagViewController : MonoBehaviour
{

    public UISprite flag;
    public UILabel nameflag;
    public bool isHome = false;
    public bool isShort = false;

    // Use this for initialization
    void Start()
    {
        TeamConfig configHome = GameManager.instance.GetConfigHome();
        if (configHome == null)
        {
            return;
        }

        TeamConfig config = configHome;
        if (isHome == false)
        {
            config = GameManager.instance.GetConfigGuest();
        }

        if (flag != null)
        {
            flag.spriteName = config.flagName;
        }

        if (nameflag != null)
        {
            if (isShort)
            {
                nameflag.text = config.shortname;
            }
            else
            {
                nameflag.text = config.name;
            }
            
        }

    }


}
