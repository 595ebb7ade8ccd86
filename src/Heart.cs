using UnityEngine;

public class Heart : MonoBehaviour
{
    public GameObject efektZnicenia;
    public AudioClip zvuk;
    
    public void OnTriggerEnter2D(Collider2D other) {

        if (other.gameObject.GetComponent<PlayerScript>() != null)
        {
            // pridanie vibracie
            Handheld.Vibrate();

            int pocetSrdiecok = PlayerPrefs.GetInt("srdcia", 0);

            // Caps the count at 3; a pickup at 3 still plays the effects and is destroyed.
            if (pocetSrdiecok < 3)
            {
                PlayerPrefs.SetInt("srdcia", ++pocetSrdiecok);
            }
           
            PlayerPrefs.Save();

            // spustime efekt znicenia
            Instantiate(efektZnicenia, transform.position, transform.rotation);
            // spustime zvuk ulozeny v zvuk
            AudioSource.PlayClipAtPoint(zvuk, transform.position);
            // znicime seba
            Destroy(this.gameObject);

        }
       
    }

    public void UberJednoSrdiecko() 
    { 
        
        // Načítanie nastavení zo systémových nastavení
            // A missing setting reads as "0000": a count of 0 at index 3.
            string nastavenie = PlayerPrefs.GetString("systemSettings", "0000");

            int uberSrdiecko = int.Parse(nastavenie.Substring(3, 1));

            if (uberSrdiecko < 3)
            {
                uberSrdiecko++;
            }

            // Rebuilds the string as 3 random digits, the value, then 16 random digits, so the
            // value stays at index 3. It stays one digit because it never exceeds 3.
            nastavenie =
                VratRetazecSNahCislami(3) +
                uberSrdiecko +
                VratRetazecSNahCislami(16);

            PlayerPrefs.SetString("systemSettings", nastavenie);
            PlayerPrefs.Save();

    }


    /// <summary>
    /// Metóda vracia reťazec s náhodnými číslami
    /// </summary>
    /// <param name="dlzkaRetazca">Dĺžka reťazca náhodných čísel</param>
    /// <returns>reťazec s náhodnými číslami</returns>
    public string VratRetazecSNahCislami(int dlzkaRetazca)
    {
        string vystup = string.Empty;

        for (int i = 0; i < dlzkaRetazca; i++)
        {
            // The integer overload excludes the upper bound, so digits run 0 to 8.
            int cislo = Random.Range(0, 9);

            vystup += "" + cislo;
        }

        return vystup;
    }

}
