using System;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded videos; the callback gets None only for a video that was watched to the end.
/// </summary>
public class AdsManager : SingletonMono<AdsManager>
{
    public enum AdsVideoEndError { None, Skipped, Failed }

    public string placementId = "rewardedVideo";

    public void ShowVideo(Action<AdsVideoEndError> callback)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = (result) =>
        {
            switch (result)
            {
                case ShowResult.Finished:
                    callback(AdsVideoEndError.None);
                    break;
                case ShowResult.Skipped:
                    callback(AdsVideoEndError.Skipped);
                    break;
                default:
                    callback(AdsVideoEndError.Failed);
                    break;
            }
        };
        Advertisement.Show(placementId, options);
    }
}
