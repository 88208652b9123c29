using UnityEngine;
using Xunit;

// The engine's scene and PlayerPrefs are static, as in Unity, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and a fresh device, on Android.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        PlayGameServicesHandler.Instance = new PlayGameServicesHandler();
        GPlusButtonHandler.Instance = new GPlusButtonHandler();
        Application.platform = RuntimePlatform.Android;
    }

    protected static string LastRequest => AdsManager.Instance.Requests[AdsManager.Instance.Requests.Count - 1];
}
