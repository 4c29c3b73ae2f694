/*
 * Persists across scene loads; RewardSuccess loads the scene after the active one in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RewardNode : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(this);
    }

    /**
     * 广告奖励区域，根据需要在播放视频广告成功后需要执行的代码
     * */
    public void RewardSuccess()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }


}
