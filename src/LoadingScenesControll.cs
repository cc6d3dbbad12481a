/*
 * Counts down five seconds of unscaled time after each enable, then loads the scene named in
 * NextScenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScenesControll : MonoBehaviour
{
    public string NextScenes;
    private float countTime = 5f;

    void OnEnable()
    {
        countTime = 5f;
    }
    void Update()
    {
        // Unscaled time keeps the countdown running even while timeScale is 0.
        countTime -= Time.unscaledDeltaTime;
        if (countTime <= 0f)
        {
            // Pushes the next load far out, so the frames that follow don't load the scene again.
            countTime = 150f;
            Next();
        }
    }
    void Next()
    {
        Application.LoadLevel(NextScenes);
    }
}
