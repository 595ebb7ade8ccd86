/*
 * Button handlers that show and hide the question-mark panel.
 */
using UnityEngine;

public class QmarkScript : MonoBehaviour {

    public GameObject questionMarkPanel;

    public void ShowPanel()
    {
        questionMarkPanel.SetActive(true);
    }

    public void Hidepanel()
    {
        questionMarkPanel.SetActive(false);
    }


}
