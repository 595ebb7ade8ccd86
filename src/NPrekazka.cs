/*
 * Colors an obstacle each time it is enabled. A random color from one of two palettes, chosen by
 * the lightBulb setting, goes to the main parts and to the color-change ball. The edge parts cycle
 * through the palette's other three colors. The ball and star objects are reactivated on every
 * enable, and the star sprite is tinted white or black to suit the palette mode.
 */
using UnityEngine;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class NPrekazka : MonoBehaviour {

    private List<Color> listFarieb;
    private int smeBiele;

    public Color farbaPrekazky;
    public SpriteRenderer[] hlavneCasti;
    public SpriteRenderer[] okrajoveCasti;
    public GulickaPremeny gulicka;
    public float hornaVelkost;
    public float dolnaVelkost;

    public SpriteRenderer spriteHviezdy;

    public GameObject gulickaPremeny;
    public GameObject hviezda;

    public void Start()
    {
        // A lightBulb value of 0, the default when unsaved, gives a white star; any other value
        // gives a black one.
        if (PlayerPrefs.GetInt("lightBulb", 0) == 0)
        {
            spriteHviezdy.color = Color.white;
        }
        else
        {
            spriteHviezdy.color = Color.black;
        } 
    }

    public void OnEnable()
    {
        // Order matters: NastavPole excludes farbaPrekazky and ZafarbiCasti reads both results, so
        // the color must be picked first.
        farbaPrekazky = NahodnaFarba();
        gulicka.InicializujFarbu(farbaPrekazky);
        NastavPole();
        ZafarbiCasti();

        gulickaPremeny.SetActive(true);
        hviezda.SetActive(true);
    }

    public Color NahodnaFarba()
    {
        if(PlayerPrefs.GetInt("lightBulb", 0) == 0)
        {
            // The int overload excludes the upper bound, giving 0 to 3, which is one case for each
            // palette color.
            switch (UnityEngine.Random.Range(0, 4))
            {

                case 0: return Color.green;

                case 1: return Color.blue;

                case 2: return Color.red;

                case 3: return new Color(.5f, 0f, 1f, 1f);

                default: return Color.black;

            }
        }
        else
        {
            switch (UnityEngine.Random.Range(0, 4))
            {

                case 0: return new Color(.255f, .165f, 1f, 1f);

                case 1: return new Color(0f, 1f, .195f, 1f);

                case 2: return new Color(1f, .845f, 0f, 1f);

                case 3: return new Color(.975f, .24f, .945f, 1f);

                default: return Color.black;

            }
        }
    }

    public void NastavPole()
    {
        // The list is rebuilt on each enable so it holds exactly the palette colors other than
        // farbaPrekazky. For example, with red picked in the first palette it holds blue, green
        // and the fourth entry.
        listFarieb = new List<Color>();

        if (PlayerPrefs.GetInt("lightBulb", 0) == 1)
        {

        if (farbaPrekazky != new Color(.255f, .165f, 1f, 1f))
            listFarieb.Add(new Color(.255f, .165f, 1f, 1f));

        if (farbaPrekazky != new Color(0f, 1f, .195f, 1f))
            listFarieb.Add(new Color(0f, 1f, .195f, 1f));

        if (farbaPrekazky != new Color(1f, .845f, 0f, 1f))
            listFarieb.Add(new Color(1f, .845f, 0f, 1f));

        if (farbaPrekazky != new Color(.975f, .24f, .945f, 1f))
            listFarieb.Add(new Color(.975f, .24f, .945f, 1f));
        }
        else
        {

            if (farbaPrekazky != Color.blue)
                listFarieb.Add(Color.blue);

            if (farbaPrekazky != Color.green)
                listFarieb.Add(Color.green);

            if (farbaPrekazky != Color.red)
                listFarieb.Add(Color.red);

            if (farbaPrekazky != new Color(.5f, 0f, 1f, 1f))
                listFarieb.Add(new Color(.5f, 0f, 1f, 1f));
        }

    }

    public void ZafarbiCasti()
    {
        for (int i = 0; i < hlavneCasti.Length; i++)
        {
            hlavneCasti[i].color = farbaPrekazky;
        }
        // indexFarby cycles 0,1,2,0 because the post-increment compares the old value with 2
        // before resetting. Five edge parts therefore get list entries 0,1,2,0,1.
        int indexFarby = 0;
        for (int i = 0; i < okrajoveCasti.Length; i++)
        {
            okrajoveCasti[i].color = listFarieb[indexFarby];
            if(indexFarby++ == 2)
            {
                indexFarby = 0;
            }
        }
    }

}
