using UnityEngine;

public class NDielPrekazky : MonoBehaviour {

    public void OnTriggerEnter2D(Collider2D other)
    {       
       PlayerScript playerScript = other.gameObject.GetComponent<PlayerScript>();

        if(playerScript == null)
        {
            return;
        }

        if (playerScript.GetFarbaHraca() != gameObject.GetComponent<SpriteRenderer>().color)
        {
            Handheld.Vibrate();

            GameObject temp = gameObject.transform.parent.gameObject;

            if (temp != null && temp.GetComponent<NPrekazka>() != null)
            {
                other.GetComponent<PlayerScript>().Usmrtenie(temp);
                return;
            }

            GameObject temp2 = gameObject.transform.parent.transform.parent.gameObject;

            if (temp2 != null && temp2.GetComponent<NPrekazka>() != null)
            {
                other.GetComponent<PlayerScript>().Usmrtenie(temp2);
                return;
            }

            GameObject temp3 = gameObject.transform.parent.transform.parent.transform.parent.gameObject;

            if (temp3 != null && temp3.GetComponent<NPrekazka>() != null)
            {
                other.GetComponent<PlayerScript>().Usmrtenie(temp3);
            }
        }
        
    }

}
