/*
 * One colored piece of an obstacle: if the player touches it while the player's sprite color
 * differs from this piece's color, the device vibrates and the player is killed. The nearest
 * ancestor holding NPrekazka is passed to Usmrtenie as the obstacle that was hit.
 */
using UnityEngine;

public class NDielPrekazky : MonoBehaviour {

    public void OnTriggerEnter2D(Collider2D other)
    {       
       PlayerScript playerScript = other.gameObject.GetComponent<PlayerScript>();

        if(playerScript == null)
        {
            return;
        }

        // This is an exact Color comparison, and both sides carry alpha 1, so a match needs
        // identical RGB values.
        if (playerScript.GetFarbaHraca() != gameObject.GetComponent<SpriteRenderer>().color)
        {
            Handheld.Vibrate();

            // The parent, grandparent and great-grandparent are checked in turn, so the piece may
            // sit up to three levels below the NPrekazka root, and the first match wins.
            GameObject rodic = gameObject.transform.parent.gameObject;

            if (rodic != null && rodic.GetComponent<NPrekazka>() != null)
            {
                other.GetComponent<PlayerScript>().Usmrtenie(rodic);
                return;
            }

            GameObject staryRodic = gameObject.transform.parent.transform.parent.gameObject;

            if (staryRodic != null && staryRodic.GetComponent<NPrekazka>() != null)
            {
                other.GetComponent<PlayerScript>().Usmrtenie(staryRodic);
                return;
            }

            GameObject praRodic = gameObject.transform.parent.transform.parent.transform.parent.gameObject;

            if (praRodic != null && praRodic.GetComponent<NPrekazka>() != null)
            {
                other.GetComponent<PlayerScript>().Usmrtenie(praRodic);
            }
        }
        
    }

}
