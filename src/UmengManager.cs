/// <summary>
/// Keeps its object alive across scene loads and forwards app pause, resume and quit to
/// Umeng.Analytics onPause, onResume and onKillProcess.
/// </summary>
public class UmengManager : UnityEngine.MonoBehaviour {
	private void Awake() {
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
    }

	private void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume();
        }
    }
    private void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }
}
