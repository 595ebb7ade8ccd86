/*
 * Colour-switch ball: when an object with PlayerScript enters, it gives the player the colour set
 * by InicializujFarbu and turns itself off; other contacts do nothing.
 */
using UnityEngine;

public class GulickaPremeny : MonoBehaviour {

    private Color farbaPremeny;

    public void InicializujFarbu(Color farba)
    {
        farbaPremeny = farba;
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        PlayerScript playerScript = other.gameObject.GetComponent<PlayerScript>();

        if (playerScript != null)
        {
            playerScript.NastavFarbuHraca(farbaPremeny);
            gameObject.SetActive(false);
        }
    }

}
