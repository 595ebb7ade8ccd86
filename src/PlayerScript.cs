/*
 * Player controller. Each tap or click sets a fixed vertical velocity, upward normally and
 * downward in reversed levels, and plays a sound if sounds are on. It counts points, spawning a
 * heart on every 15th one. On death it spawns effects and a spawner that receives the panels, the
 * obstacle and the score, then disables itself. Deaths and finishes share a PlayerPrefs counter
 * that shows an interstitial on every third call.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class PlayerScript : MonoBehaviour
{
    private Rigidbody2D rgb2d;
    public float silaSkoku = 100f;
    private SpriteRenderer spriteHraca;
    private int score;
    private bool casovac;
    private float cas = 2.5f;
    public Text scoreText;
    public GameObject efektSmrti;
    public Animator animatorKamery;
    public DeadPanelScript deadPanelScript;
    public DeadChallengePanel deadChallengePanel;
    public GameObject zapinac;
    public AudioClip buble;
    public GameObject heart;
    private bool skacemHore = true;

    private GameObject koliznyRodic;
    private int zvuky;

    private InterstitialAd interstitial;

    public void Awake()
    {
        // The ad is loaded only when the stored counter already says the next death or finish will
        // show it.
        if(PlayerPrefs.GetInt("banner", 0) >= 2)
        {
            RequestInterstitial();
        }
    }


    public void Start()
    {
        rgb2d = gameObject.GetComponent<Rigidbody2D>();
        spriteHraca = gameObject.GetComponent<SpriteRenderer>();
        zvuky = PlayerPrefs.GetInt("zvuky", 1);

        // This lookup requires an object named GameManager carrying NastaveniaHry in the scene.
        NastaveniaHry gm = GameObject.Find("GameManager").GetComponent<NastaveniaHry>();

        if (gm.typLevela == TypyHry.Typ.reversed)
        {
            skacemHore = false;
        }
        else
        {
            skacemHore = true;
        }
    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);


        // Load the interstitial with the request.
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (zvuky == 1)
                {
                    AudioSource.PlayClipAtPoint(buble, transform.position);
                }

                if (skacemHore == true)
                {
                    // Velocity is replaced rather than added, so every tap gives the same jump
                    // regardless of current motion.
                    rgb2d.velocity = new Vector2(0, silaSkoku);
                }
                else
                {
                    rgb2d.velocity = new Vector2(0, -silaSkoku);
                }

                // Returning skips the mouse check below, so a touch that is also reported as a
                // mouse press does not play the sound twice.
                return;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            if (zvuky == 1)
            {
                AudioSource.PlayClipAtPoint(buble, transform.position);
            }

            if (skacemHore == true)
            {
                rgb2d.velocity = new Vector2(0, silaSkoku);
            }
            else
            {
                rgb2d.velocity = new Vector2(0, -silaSkoku);
            }

        }
    }



    public void LateUpdate()
    {
        if (casovac == true)
        {
            // Counts down the 2.5 s held in cas; at zero the ad is shown if it has loaded by then,
            // and the timer stops either way.
            cas -= Time.deltaTime;
            if (cas <= 0)
            {
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                }
                casovac = false;
            }
        }

    }

    public void NastavFarbuHraca(Color farbaPremeny)
    {
        // Alpha is forced to 1 so the exact color comparison in NDielPrekazky depends only on RGB.
        spriteHraca.color = new Color(farbaPremeny.r, farbaPremeny.g, farbaPremeny.b, 1);
    }

    public Color GetFarbaHraca()
    {
        return spriteHraca.color;
    }

    public void PripocitajBod()
    {
        score++;
        scoreText.text = score + "";

        // Every 15th point spawns a heart at x 0, ten units above the player.
        if (score % 15 == 0)
        {
            Instantiate(heart, new Vector3(0, transform.position.y + 10, 0), transform.rotation);
        }
    }

    public void Usmrtenie(GameObject koliznyRodic)
    {


        Instantiate(efektSmrti, transform.position, transform.rotation);


        GameObject spustac = Instantiate(zapinac, transform.position, transform.rotation);

        spustac.GetComponent<SpustacReklamyAPanela>().OdosliReferencie(deadPanelScript, deadChallengePanel, koliznyRodic, gameObject, score);

        ZistiCiZobrazimBaner();

        // Freezing the body, zeroing the jump force, disabling the collider and sprite, and muting
        // sounds leave later taps with no effect.
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        silaSkoku = 0;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        zvuky = 0;


    }

    public int FinishLineMethod()
    {
        ZistiCiZobrazimBaner();
        return score;
    }

    public void ZistiCiZobrazimBaner()
    {
        // The counter runs 0, 1, 2. A call that finds 2 shows the ad, or arms the timer if the ad
        // is not loaded, and resets the counter to 0, so every third death or finish gets an ad.
        if (PlayerPrefs.GetInt("banner", 0) >= 2)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
            else
            {
                casovac = true;
            }

            PlayerPrefs.SetInt("banner", 0);
        }
        else
        {
            int citacBannera = PlayerPrefs.GetInt("banner", 0);
            citacBannera++;
            PlayerPrefs.SetInt("banner", citacBannera);
        }

        Debug.Log(PlayerPrefs.GetInt("banner") + " je hodnota bannera");
        
        PlayerPrefs.Save();
    }

}
