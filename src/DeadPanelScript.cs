/*
 * Opens the death panel with the run's score and saves the grown star total straight away, so it
 * survives a reload; HrajZnova reloads the current scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeadPanelScript : MonoBehaviour {

    public Text scoreText;

    public void ZapniPanel(int score)
    {
        gameObject.SetActive(true);
        scoreText.text = score + "";

        // hviezdy z tohto kola pridame do banku hviezd
        int pocetHviezd = PlayerPrefs.GetInt("pocetHviezd", 0);
        PlayerPrefs.SetInt("pocetHviezd", pocetHviezd + score);
        PlayerPrefs.Save();
    }

    public void HrajZnova()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

}
