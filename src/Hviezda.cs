/*
 * Collectible star: when an object carrying PlayerScript enters its trigger, it awards one point,
 * spawns a pickup effect, deactivates itself and, if sounds are on, plays a pickup clip.
 */
using UnityEngine;

public class Hviezda : MonoBehaviour {


    private int zvuk;

	public void Start () {
        // The sound setting defaults to 1 when never saved, and only the value 1 enables the
        // pickup clip.
        zvuk = PlayerPrefs.GetInt("zvuky", 1);

        if(Application.loadedLevelName == "scenaHraDarkness")
        {
            gameObject.GetComponent<SpriteRenderer>().material = Resources.Load("Diffuse") as Material;
        }
	}
	
    public GameObject efektHviezdy;
    public AudioClip zvukZobratia;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<PlayerScript>() != null)
        {
            other.gameObject.GetComponent<PlayerScript>().PripocitajBod();
            Instantiate(efektHviezdy, transform.position, transform.rotation);

            gameObject.SetActive(false);

            if (zvuk == 1)
            {
                // PlayClipAtPoint uses its own temporary audio source, so the clip still plays
                // even though this object was just deactivated.
                AudioSource.PlayClipAtPoint(zvukZobratia, transform.position);
            }
        }
    }

}
