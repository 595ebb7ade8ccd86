/*
 * Shop entry for one player character. It shows locked or unlocked from the PlayerPrefs key equal
 * to its number and highlights the currently selected character. Pressing it selects an unlocked
 * character, or buys a locked one with a key, or with stars if no key is held. The star price is
 * read from the text of the locked child's second child.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShopItem : MonoBehaviour {


    private bool mozemSpustit;


    public int cisloItemu;

    private GameObject neodomknutyGameobject;
    private GameObject odomknutyGameobject;

    public void Awake()
    {
        // Character 1 is always owned because its key is set on first run.
        if(PlayerPrefs.GetInt("1", 0) == 0)
        {
            PlayerPrefs.SetInt("1", 1);
            PlayerPrefs.Save();
        }
    }

    public void Start()
    {

        // Child 0 must be the locked view and child 1 the unlocked view.
        if(odomknutyGameobject == null || neodomknutyGameobject == null)
        {
            neodomknutyGameobject = gameObject.transform.GetChild(0).gameObject;
            odomknutyGameobject = gameObject.transform.GetChild(1).gameObject;
        }

        if (PlayerPrefs.GetInt("" + cisloItemu, 0) == 1)
        {
            neodomknutyGameobject.SetActive(false);
            odomknutyGameobject.SetActive(true);

            mozemSpustit = true;


            if(cisloItemu == PlayerPrefs.GetInt("aktualnyHrac", 1))
            {
                odomknutyGameobject.GetComponent<Image>().color = new Color(0.565f, 0.275f, .675f);
            }

        }
        else
        {
            odomknutyGameobject.SetActive(false);
            mozemSpustit = false;
        }

    }

    public void StlacenieItemu()
    {
        if (mozemSpustit)
        {
            PlayerPrefs.SetInt("aktualnyHrac", cisloItemu);
            PlayerPrefs.Save();
            Application.LoadLevel("scenaMenu");
        }
        else
        {
            int pocetKlucov = PlayerPrefs.GetInt("pocetKlucov", 0);

            //pouzije kluce
            if (pocetKlucov > 0)
            {
                // A key is spent before stars, and any key unlocks the item regardless of its
                // price.
                pocetKlucov -= 1;
                PlayerPrefs.SetInt("pocetKlucov", pocetKlucov);
                PlayerPrefs.SetInt(cisloItemu + "", 1);
                ZvysPocetOdomknutychOJedna();
                PlayerPrefs.Save();
                Application.LoadLevel(Application.loadedLevel);
            }
            else
            {
                int pocetHviezd = PlayerPrefs.GetInt("pocetHviezd", 0);

                // Stars are spent only when they cover the price; otherwise the press does
                // nothing.
                if(pocetHviezd >= ZistiVyskuNaUnlock())
                {
                    pocetHviezd -= ZistiVyskuNaUnlock();
                    PlayerPrefs.SetInt("pocetHviezd", pocetHviezd);
                    PlayerPrefs.SetInt(cisloItemu + "", 1);

                    ZvysPocetOdomknutychOJedna();

                    PlayerPrefs.Save();
                    // Reloading the scene reruns Start on every item so the new ownership shows.
                    Application.LoadLevel(Application.loadedLevel);
                }
            }



        }
    }

    public int ZistiVyskuNaUnlock()
    {
        Text pocetNaUnlock =  neodomknutyGameobject.transform.GetChild(1).GetComponent<Text>();
        // int.Parse throws if the price text is not a plain integer.
        int cenaUnlocku = int.Parse(pocetNaUnlock.text);

        Debug.Log(cenaUnlocku + " je pocet hviezd na unlock");
        return cenaUnlocku;
    }

    public void ZvysPocetOdomknutychOJedna()
    {
        // Defaults to 1 when unsaved, counting the character that is owned from the start.
        int citacOdomknutychItemov = PlayerPrefs.GetInt("pocetOdomknutych", 1);
        citacOdomknutychItemov++;
        PlayerPrefs.SetInt("pocetOdomknutych", citacOdomknutychItemov);
        PlayerPrefs.Save();
    }


}
