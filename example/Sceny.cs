/*
 * Builds every scene in code: it creates objects, attaches the game's scripts and fills their
 * public fields, under the names that scripts and host load. Objekt puts an object in the scene.
 * Prefab takes it out of the root list, so it and its children stay out of Find, Awake and frames
 * until Kopia copies it in. Builders run while Application.building is set, so no Awake or
 * OnEnable fires before every field is wired; the rest of that Step wakes the roots.
 */
using System.Linq;
using TypyHry;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds each scene in code, as Unity would load it from the scene file.
public static class Sceny
{
    /// <summary>
    /// Registration order gives the indices, so scenaMenu is 0. Loading by name takes the first
    /// entry with that name, so registering twice only adds duplicates that loading by name never
    /// reaches.
    /// </summary>
    public static void Registruj()
    {
        Application.AddScene("scenaMenu", Menu);
        Application.AddScene("scenaHra", () => Hra(Typ.classic));
        Application.AddScene("scenaHraChallenge", () => Hra(Typ.challenge));
        Application.AddScene("scenaHraReversed", () => Hra(Typ.reversed));
        Application.AddScene("scenaHraDarkness", () => Hra(Typ.darkness));
        Application.AddScene("scenaObchod", Obchod);
        Application.AddScene("scenaRuleta", Ruleta);
        Application.AddScene("scenaReversed", Reversed);
    }

    /// <summary>
    /// Setting a parent removes the object from the roots. Objects start active, so only aktivny
    /// false changes anything, and it keeps the object out of Find until SetActive(true).
    /// </summary>
    static GameObject Objekt(string meno, GameObject rodic = null, bool aktivny = true)
    {
        GameObject objekt = new GameObject(meno);
        if (rodic != null)
            objekt.transform.parent = rodic.transform;
        objekt.SetActive(aktivny);
        return objekt;
    }

    /// <summary>
    /// Children parented under a prefab are outside the scene too, since inScene follows parents up
    /// to a root that is no longer in the list.
    /// </summary>
    static GameObject Prefab(string meno)
    {
        GameObject prefab = new GameObject(meno);
        GameObject.roots.Remove(prefab);
        return prefab;
    }

    static Text Text(string meno, string text, GameObject rodic = null)
    {
        Text t = Objekt(meno, rodic).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Instantiate names the copy with (Clone) appended; renaming lets Find see the obstacle copy
    /// as Prekazka. The copy joins the roots unless it is parented afterwards, as the level copies
    /// are.
    /// </summary>
    static GameObject Kopia(GameObject prefab, string meno)
    {
        GameObject kopia = Object.Instantiate(prefab, Vector3.zero, new Quaternion());
        kopia.name = meno;
        return kopia;
    }

    static void Menu()
    {
        Objekt("Menu").AddComponent<QmarkScript>().questionMarkPanel = Objekt("QuestionMarkPanel", null, false);
    }

    static GameObject Prekazka()
    {
        GameObject prekazka = Prefab("Prekazka");
        NPrekazka n = prekazka.AddComponent<NPrekazka>();
        // These fields point at the prefab's children; Instantiate redirects them to each copy's
        // own children.
        n.hlavneCasti = new[] { "Hlavna1", "Hlavna2" }.Select(meno => Diel(meno, prekazka)).ToArray();
        n.okrajoveCasti = new[] { "Okraj1", "Okraj2", "Okraj3" }.Select(meno => Diel(meno, prekazka)).ToArray();
        n.gulickaPremeny = Objekt("Gulicka", prekazka);
        n.gulicka = n.gulickaPremeny.AddComponent<GulickaPremeny>();
        n.hviezda = Objekt("Hviezda", prekazka);
        n.spriteHviezdy = n.hviezda.AddComponent<SpriteRenderer>();
        Hviezda hviezda = n.hviezda.AddComponent<Hviezda>();
        hviezda.efektHviezdy = Prefab("EfektHviezdy");
        hviezda.zvukZobratia = new AudioClip { name = "hviezda" };
        GameObject zberac = Objekt("Zberac", prekazka);
        zberac.AddComponent<Zberac>();
        zberac.AddComponent<Collider2D>();
        return prekazka;
    }

    static SpriteRenderer Diel(string meno, GameObject prekazka)
    {
        GameObject diel = Objekt(meno, prekazka);
        diel.AddComponent<Collider2D>();
        diel.AddComponent<NDielPrekazky>();
        return diel.AddComponent<SpriteRenderer>();
    }

    static void Hra(Typ typ)
    {
        GameObject kamera = Objekt("Main Camera");
        GameObject gameManager = Objekt("GameManager");
        GameObject player = Objekt("Player");
        SpriteRenderer rendererHraca = player.AddComponent<SpriteRenderer>();
        Rigidbody2D rgb = player.AddComponent<Rigidbody2D>();
        // Gravity starts at zero; Job12 expects the first click in a classic level to set it to
        // -1.5.
        rgb.gravityScale = 0;
        player.AddComponent<CircleCollider2D>();
        GameObject pausePanel = Objekt("PausePanel", null, false);
        GameObject prekazka = Prekazka();

        NastaveniaHry nastavenia = gameManager.AddComponent<NastaveniaHry>();
        nastavenia.typLevela = typ;
        nastavenia.pausePanel = pausePanel;
        nastavenia.rgb = rgb;
        nastavenia.rendererHraca = rendererHraca;
        nastavenia.kamera = kamera.AddComponent<Camera>();
        // Three level prefabs, Level1 to Level3, each hold an obstacle copy; parenting the copy
        // takes it back out of the roots.
        nastavenia.poleObjektovChallenges = new[] { 1, 2, 3 }.Select(i =>
        {
            GameObject level = Prefab("Level" + i);
            Kopia(prekazka, "Prekazka").transform.parent = level.transform;
            return level;
        }).ToArray();
        PauseScript pause = gameManager.AddComponent<PauseScript>();
        pause.pausePanel = pausePanel;
        pause.rgb = rgb;
        gameManager.AddComponent<InstanceHolder>().polePrekazok = new[] { prekazka };

        GameObject heart = Prefab("Srdce");
        Heart srdce = heart.AddComponent<Heart>();
        srdce.efektZnicenia = Prefab("EfektSrdca");
        srdce.zvuk = new AudioClip { name = "srdce" };

        PlayerScript playerScript = player.AddComponent<PlayerScript>();
        playerScript.scoreText = Text("Score", "0");
        playerScript.efektSmrti = Prefab("EfektSmrti");
        playerScript.animatorKamery = kamera.AddComponent<Animator>();
        // Zapinac stays a prefab; Job07 expects a Zapinac(Clone) in the scene after a death.
        playerScript.zapinac = Prefab("Zapinac");
        playerScript.zapinac.AddComponent<SpustacReklamyAPanela>();
        playerScript.buble = new AudioClip { name = "buble" };
        playerScript.heart = heart;

        // Classic and darkness get DeadPanel and one obstacle copy in the scene; challenge and
        // reversed get DeadChallengePanel and no obstacle copy here.
        if (typ == Typ.classic || typ == Typ.darkness)
        {
            GameObject deadPanel = Objekt("DeadPanel", null, false);
            playerScript.deadPanelScript = deadPanel.AddComponent<DeadPanelScript>();
            // DeadScore sits under the inactive panel, so Find sees it only once the panel is
            // shown.
            playerScript.deadPanelScript.scoreText = Text("DeadScore", "", deadPanel);
            Kopia(prekazka, "Prekazka");
        }
        else
        {
            GameObject deadPanel = Objekt("DeadChallengePanel", null, false);
            playerScript.deadChallengePanel = deadPanel.AddComponent<DeadChallengePanel>();
            deadPanel.AddComponent<ReferenciaPanela>().deadCHallengePanel = playerScript.deadChallengePanel;
        }

        Kopia(heart, "Srdce");
        Objekt("Kos").AddComponent<Kos>();
    }

    static void Obchod()
    {
        // In each item, child 0 is Zamknuty, holding the lock and the price text 0, 10 or 20, and
        // child 1 is Odomknuty with its Image.
        for (int i = 1; i <= 3; i++)
        {
            GameObject item = Objekt("Item" + i);
            item.AddComponent<ShopItem>().cisloItemu = i;
            GameObject zamknuty = Objekt("Zamknuty", item);
            Objekt("Zamok", zamknuty);
            Text("Cena", (i - 1) * 10 + "", zamknuty);
            Objekt("Odomknuty", item).AddComponent<Image>();
        }
    }

    static void Ruleta()
    {
        RuletaPanelScript ruleta = Objekt("Ruleta").AddComponent<RuletaPanelScript>();
        ruleta.ruleta = Objekt("Koleso", ruleta.gameObject).AddComponent<Image>();
        // Both panels start hidden; WheelOnceADay expects DailyObsadene to be shown when today's
        // spin has already been used.
        ruleta.panelDailyObsadene = Objekt("DailyObsadene", null, false);
        GameObject winPanel = Objekt("RuletaWinPanel", null, false);
        RuletaWinPanel win = ruleta.ruletaWinPanel = winPanel.AddComponent<RuletaWinPanel>();
        win.obrazokKluca = new Sprite { name = "kluc" };
        win.obrazokHviezdy = new Sprite { name = "hviezda" };
        win.obrazokPanela = winPanel.AddComponent<Image>();
        win.pocetKusov = Text("PocetKusov", "", winPanel);
    }

    static void Reversed()
    {
        for (int i = 1; i <= 3; i++)
        {
            ReversedItem item = Objekt("Reversed" + i).AddComponent<ReversedItem>();
            item.cisloChallenge = i;
            item.odomknuty = Objekt("Odomknuty", item.gameObject);
            item.odomknuty.AddComponent<Image>();
            item.neodomknuty = Objekt("Neodomknuty", item.gameObject);
            // The completed mark starts hidden, while the unlocked and locked views start shown.
            item.completedMark = Objekt("Completed", item.gameObject, false);
            item.textCisloChallenge = Text("Cislo", "", item.odomknuty);
        }
    }
}
