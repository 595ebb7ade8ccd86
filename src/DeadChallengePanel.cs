/*
 * Shows the challenge death panel; HrajZnova reloads the current scene.
 */
using UnityEngine;

public class DeadChallengePanel : MonoBehaviour {

    public void ZapniPanel()
    {
        gameObject.SetActive(true);
    }

    public void HrajZnova()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

}
