/*
 * Per-scene setup and input. It sets the camera background for the palette mode and for the
 * darkness scene, loads the selected player sprite, and spawns the stored challenge layout in
 * challenge and reversed levels. It also toggles pause on Escape and, in other level types, flips
 * the player's gravity upward on the first tap or click.
 */
using UnityEngine;
using TypyHry;

public class NastaveniaHry : MonoBehaviour {

    private bool stlacene;
    public GameObject pausePanel;
    public Rigidbody2D rgb;
    public Camera kamera;
    public SpriteRenderer rendererHraca;
    public Typ typLevela;
 
    public GameObject[] poleObjektovChallenges;

    public void Awake()
    {
        if(PlayerPrefs.GetInt("lightBulb", 0) == 1)
        {
            kamera.backgroundColor = Color.white;
        }
        else
        {
            kamera.backgroundColor = new Color(.125f, .125f ,.125f, 1);
        }

        if(Application.loadedLevelName == "scenaHraDarkness")
        {
            kamera.backgroundColor = Color.clear;
        }

        if(typLevela == Typ.challenge || typLevela == Typ.darkness)
        {
            // For challenge and darkness levels the first-tap gravity switch in Update is skipped
            // entirely.
            stlacene = true;
        }

    }

    public void Start()
    {
        // vSyncCount must be 0 for targetFrameRate to take effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 80;

        int zvolenaPostavicka = PlayerPrefs.GetInt("aktualnyHrac", 1);
        // The sprite is loaded from Resources by the character number used as its name; for
        // example, character 3 loads "3".
        Sprite aktualnyObraz = Resources.Load<Sprite>(zvolenaPostavicka +"");

        rendererHraca.sprite = aktualnyObraz;


        if(GameObject.Find("reklama") != null)
        {
        }


        if (typLevela == Typ.challenge)
        {
            // aktualnaChallenge is stored 1-based, so challenge 1 maps to array index 0.
            int aktualnaChallenge = PlayerPrefs.GetInt("aktualnaChallenge", 1) - 1;
            Instantiate(poleObjektovChallenges[aktualnaChallenge], Vector3.zero, new Quaternion());
        }else if(typLevela == Typ.reversed)
        {
            int aktualnaChallenge = PlayerPrefs.GetInt("aktualnaChallenge", 1) - 1;
            Instantiate(poleObjektovChallenges[aktualnaChallenge], Vector3.zero, new Quaternion());
        }


    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (pausePanel.activeSelf)
            {
                pausePanel.SetActive(false);
                rgb.isKinematic = false;
            }else
            {
                // Making the player body kinematic freezes it while the pause panel is shown.
                rgb.isKinematic = true;
                pausePanel.SetActive(true);
            }
        }

        if (stlacene)
        {
            return;
        }

        if(Input.touchCount > 0 || Input.GetMouseButtonDown(0))
        {
            stlacene = true;
            GameObject.Find("Player").GetComponent<Rigidbody2D>().gravityScale = -1.5f;
        }

    }



}
