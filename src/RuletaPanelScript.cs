/*
 * Daily prize wheel. A spin is allowed only on a later calendar day than the date saved in PDRok,
 * PDMesiac and PDDen. The wheel turns at a random fixed speed until it passes a random angle, then
 * slows to a stop. The final angle is mapped to one of eight 45-degree sectors, which awards stars
 * or a key through PlayerPrefs and the win panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RuletaPanelScript : MonoBehaviour {

    public Image ruleta;
    private bool tocimJu = false;
    private bool zacni;
    private float velkostPripoctu;
    private float nahodnyUhol;
    public RuletaWinPanel ruletaWinPanel;
    public float aktualnyUhol = 0;

    private DateTime datumZariadenia;
    private int PDRok;
    private int PDMesiac;
    private int PDDen;

    public GameObject panelDailyObsadene;

    public void Awake()
    {
        // Captured once, so the daily check and the saved spin date both use this value rather
        // than the time of the spin.
        datumZariadenia = DateTime.Now;

        // Unsaved keys read as 0, so on first run the current date is always later and a spin is
        // allowed.
        PDRok = PlayerPrefs.GetInt("PDRok");
        PDMesiac = PlayerPrefs.GetInt("PDMesiac");
        PDDen = PlayerPrefs.GetInt("PDDen");

    }

    public bool MozemPustitDaily()
    {
        // Compared field by field: a later year wins outright, then a later month in the same
        // year, then a later day in the same month; the same day gives false.
        if(PDRok < datumZariadenia.Year)
        {
            return true;
        }

        if(PDRok == datumZariadenia.Year && PDMesiac < datumZariadenia.Month)
        {
            return true;
        }

        if(PDRok == datumZariadenia.Year && PDMesiac == datumZariadenia.Month && PDDen < datumZariadenia.Day)
        {
            return true;
        }

        return false;
    }

    public void Start()
    {

        if (MozemPustitDaily() == false)
        {
            panelDailyObsadene.SetActive(true);
        }

        // Int overloads give a speed of 3 to 9 degrees per frame and a trigger angle of 0 to 269.
        velkostPripoctu = UnityEngine.Random.Range(3, 10);
        nahodnyUhol = UnityEngine.Random.Range(0, 270);

    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        if (tocimJu == false)
        {
            return;
        }

        // Once zacni latches, the speed falls by 2 per second, so a speed of 6 drops below zero
        // after about 3 seconds.
        if (zacni == true)
        {
            velkostPripoctu -= Time.deltaTime * 2;

        }

        if (velkostPripoctu < 0)
        {
            tocimJu = false;
            // The prize is judged from the angle before this frame's final negative step is added.
            VyhodnotVyhru(aktualnyUhol);
        }

        aktualnyUhol += velkostPripoctu;

        if (aktualnyUhol > 360)
        {
            aktualnyUhol = 0;
        }

        ruleta.rectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, aktualnyUhol));

        if (aktualnyUhol > nahodnyUhol)
        {
            zacni = true;
        }

    }

    public void ZatocRuletu()
    {
        tocimJu = true;

        // The date is saved when the spin starts, which blocks another spin today even if the
        // scene is left mid-spin.
        PlayerPrefs.SetInt("PDRok", datumZariadenia.Year);
        PlayerPrefs.SetInt("PDMesiac", datumZariadenia.Month);
        PlayerPrefs.SetInt("PDDen", datumZariadenia.Day);
        PlayerPrefs.Save();
    }

    public void VyhodnotVyhru(float uhol)
    {
        if (uhol >= 0 && uhol < 45)
        {
            PripocitajHviezdy(50);
        }
        else if (uhol >= 45 && uhol < 90)
        {
            PripocitajHviezdy(25);
        }
        else if (uhol >= 90 && uhol < 135)
        {
            PripocitajHviezdy(75);
        }
        else if (uhol >= 135 && uhol < 180)
        {
            PripocitajHviezdy(5);
        }
        else if (uhol >= 180 && uhol < 225)
        {
            PripocitajHviezdy(10);
        }
        else if (uhol >= 225 && uhol < 270)
        {
            PripocitajHviezdy(100);
        }
        else if (uhol >= 270 && uhol < 315)
        {
            InkremenciaPoctuKlucov();
        }
        else if (uhol >= 315 && uhol < 360)
        {
            PripocitajHviezdy(15);
        }
    }

    public void PripocitajHviezdy(int pocet)
    {
        int pocetHviezd = PlayerPrefs.GetInt("pocetHviezd", 0);
        pocetHviezd += pocet;
        PlayerPrefs.SetInt("pocetHviezd", pocetHviezd);
        PlayerPrefs.Save();
        ruletaWinPanel.ZapniMa(pocet);
    }

    public void InkremenciaPoctuKlucov()
    {
        int pocetKlucov = PlayerPrefs.GetInt("pocetKlucov", 0);
        pocetKlucov++;
        PlayerPrefs.SetInt("pocetKlucov", pocetKlucov);
        PlayerPrefs.Save();
        ruletaWinPanel.ZapniMa(-20);
    }

    public void TlacidloMenu()
    {
        Application.LoadLevel("scenaMenu");
    }
}
