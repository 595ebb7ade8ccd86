/*
 * Prize popup: a negative amount shows the key image with 1x, and any other amount shows the star
 * image with that count.
 */
using UnityEngine;
using UnityEngine.UI;

public class RuletaWinPanel : MonoBehaviour {

    public Sprite obrazokKluca;
    public Sprite obrazokHviezdy;
    public Image obrazokPanela;
    public Text pocetKusov;


    public void ZapniMa(int pocetHviezd)
    {
        gameObject.SetActive(true);

        if (pocetHviezd < 0)
        {
            obrazokPanela.sprite = obrazokKluca;
            pocetKusov.text = "1x";
        }
        else
        {
            obrazokPanela.sprite = obrazokHviezdy;
            pocetKusov.text = pocetHviezd + "x";
        }
    }

    public void ZavriPanel()
    {
        // Reloading the scene resets the wheel and reruns its daily check.
        Application.LoadLevel(Application.loadedLevel);
    }
	
}
