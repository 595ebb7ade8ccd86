/*
 * Button handlers that show or hide the pause panel, freezing the player body while the panel is
 * visible, plus a handler that loads the menu scene.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

    public GameObject pausePanel;
    public Rigidbody2D rgb;

    public void ZapniPanel()
    {
        pausePanel.SetActive(true);
        rgb.isKinematic = true;
    }

    public void VypniPanel()
    {
        pausePanel.SetActive(false);
        rgb.isKinematic = false;
    }

    public void NacitajMenu()
    {
        Application.LoadLevel("scenaMenu");
    }

	

}
