/*
 * Menu entry for one reversed level. It shows locked or unlocked from the key reversedU plus its
 * number, and is tinted and marked when reversedC plus the number is 1. Pressing an unlocked entry
 * stores the number and loads the reversed scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReversedItem : MonoBehaviour
{
    public int cisloChallenge;
    private bool mozemPustit;

    public GameObject odomknuty;
    public GameObject neodomknuty;
    public GameObject completedMark;
    public Text textCisloChallenge;


    public void Start()
    {
        // Level 1 is always unlocked because its flag is written on first run.
        if (PlayerPrefs.GetInt("reversedU1", 0) == 0)
        {
            PlayerPrefs.SetInt("reversedU1", 1);
            PlayerPrefs.Save();
        }


        if (PlayerPrefs.GetInt("reversedU" + cisloChallenge, 0) == 1)
        {
            textCisloChallenge.text = cisloChallenge + "";
            mozemPustit = true;

            odomknuty.SetActive(true);
            neodomknuty.SetActive(false);

            if (PlayerPrefs.GetInt("reversedC" + cisloChallenge, 0) == 1)
            {
                odomknuty.GetComponent<Image>().color = new Color(.685f, 1f, .685f, 1f);
                completedMark.SetActive(true);
            }
        }
        else
        {
            odomknuty.SetActive(false);
            neodomknuty.SetActive(true);
        }
    }

    public void StlacenieItemu()
    {
        if (mozemPustit)
        {
            // The number is stored 1-based; NastaveniaHry subtracts 1 to pick the layout.
            PlayerPrefs.SetInt("aktualnaChallenge", cisloChallenge);
            PlayerPrefs.Save();
            Application.LoadLevel("scenaHraReversed");
        }
        else
        {

        }
    }
}
