/*
 * Creates each screen on demand from a prefab under Resources, parents it to this object and keeps
 * a reference to its controller. Every Show method follows one pattern. If the cached controller
 * is null, InstanGui loads and instantiates the prefab, the controller is found in it, and ShowMe
 * then receives the status that led there; on failure an error is logged and the method returns.
 * Because Unity's equality treats a destroyed component as null, a screen that destroys itself is
 * rebuilt on the next Show call. Start also derives a reference width from the UI root height.
 */
using System;
using UnityEngine;

public class GuiManager : SingletonMono<GuiManager>
{

    /// <summary>
    /// Used by MainUIController.UpdateBall to turn screen points into positions on the UI.
    /// </summary>
    public Camera uICamera;

    //Model
    public MainUIController mainUIController;

    //Childview
    ResultViewController resultViewController = null;
    SettingController settingController = null;
    PauseController pauseController = null;
    ScoreTableController scoreTableController = null;
    MenuController menuController = null;
    BoostViewController boostViewController = null;

    //Calc trail
    public float manualHeight;
    public float manualWidth;
    
	// Use this for initialization
	void Start ()
    {
        manualHeight = this.gameObject.GetComponent<UIRoot>().manualHeight;
        // Keeps a 320:480 aspect, so a manual height of 960 gives a width of 640. manualHeight is
        // also read by MainUIController to scale trail points.
        manualWidth = manualHeight * 320 / 480;
        Debug.Log(manualHeight + " - " + manualWidth);
	}

    public void ShowResult(RProject.GameStatus parentStt)
    {
        // The prefab is loaded only on first use or after its object is gone; later calls reuse
        // the controller and only call ShowMe.
        if (resultViewController == null)
        {
            GameObject gameres = InstanGui("Prefabs/Gui/Result");
            if (gameres != null)
            {
                // GetComponentInChildren also matches a component on the root object of the
                // instance.
                resultViewController = gameres.GetComponentInChildren<ResultViewController>();
                if (resultViewController == null)
                {
                    Debug.LogError("Can't instantiate gui ResultViewController.");
                    return;
                }
            }
            else
            {
                Debug.LogError("Can't instantiate gui ResultViewController.");
                return;
            }
        }
        
        resultViewController.ShowMe(parentStt);
    }

    public void ShowMainMenu (RProject.GameStatus parentStt)
    {
        if (menuController == null)
        {
            GameObject go = InstanGui("Prefabs/Gui/Menu");
            if (go != null)
            {
                menuController = go.GetComponentInChildren<MenuController>();
                if (menuController == null)
                {
                    Debug.LogError("Can't instantiate gui menuController.");
                    return;
                }
            }
            else
            {
                Debug.LogError("Can't instantiate gui menuController.");
                return;
            }
        }
        // MenuController.ShowMe has an empty body, so the menu sets itself up in its own Start.
        menuController.ShowMe(parentStt);
	}

    public void ShowSetting(RProject.GameStatus parentStt)
    {
        if (settingController == null)
        {
            GameObject gogui = InstanGui("Prefabs/Gui/Setting");
            if (gogui != null)
            {
                settingController = gogui.GetComponentInChildren<SettingController>();
                if (settingController == null)
                {
                    Debug.LogError("Can't instantiate gui settingController.");
                    return;
                }
            }
            else
            {
                Debug.LogError("Can't instantiate gui settingController.");
                return;
            }
        }
        settingController.ShowMe(parentStt);
    }

    public void ShowScoreTable(RProject.GameStatus parentStt)
    {
        if (scoreTableController == null)
        {
            GameObject go = InstanGui("Prefabs/Gui/ScoreTable");
            if (go != null)
            {
                scoreTableController = go.GetComponentInChildren<ScoreTableController>();
                if (scoreTableController == null)
                {
                    Debug.LogError("Can't instantiate gui ScoreTableController.");
                    return;
                }
            }
            else
            {
                Debug.LogError("Can't instantiate gui ScoreTableController.");
                return;
            }
        }
        scoreTableController.ShowMe(parentStt);
    }

    public void ShowPause(RProject.GameStatus parentStt)
    {
        if (pauseController == null)
        {
            GameObject gogui = InstanGui("Prefabs/Gui/Pause");
            if (gogui != null)
            {
                pauseController = gogui.GetComponentInChildren<PauseController>();
                if (pauseController == null)
                {
                    Debug.LogError("Can't instantiate gui pauseController.");
                    return;
                }
            }
            else
            {
                Debug.LogError("Can't instantiate gui pauseController.");
                return;
            }
        }
        pauseController.ShowMe(parentStt);
    }

    public void ShowBoost(RProject.GameStatus parentStt)
    {
        if (boostViewController == null)
        {
            GameObject gogui = InstanGui("Prefabs/Gui/BoostViewController");
            if (gogui != null)
            {
                boostViewController = gogui.GetComponentInChildren<BoostViewController>();
                if (boostViewController == null)
                {
                    Debug.LogError("Can't instantiate gui boostViewController.");
                    return;
                }
            }
            else
            {
                Debug.LogError("Can't instantiate gui boostViewController.");
                return;
            }
        }
        boostViewController.ShowMe(parentStt);
    }

    /// <summary>
    /// Returns null when nothing is found at the path or the loaded asset is not a GameObject.
    /// Otherwise the new instance is parented to this object's transform, so it lives under the UI
    /// root.
    /// </summary>
    private GameObject InstanGui (string path)
    {
        UnityEngine.Object obj = Resources.Load(path);
        if (obj != null)
        {
            GameObject go = Instantiate(obj) as GameObject;
            if (go != null)
            {
                // Assigning transform.parent keeps the instance's world position rather than its
                // local layout.
                go.transform.parent = this.gameObject.transform;
                return go;
            }
        }
        return null;
    }

}
