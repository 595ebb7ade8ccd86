/*
 * When an object that has a Zberac component leaves this trigger, that object's parent is
 * deactivated.
 */
using UnityEngine;

public class Kos : MonoBehaviour {

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<Zberac>() != null)
        {
            other.gameObject.transform.parent.gameObject.SetActive(false);
        }
    }
	
}
