/*
 * Plays the game's scenes under xUnit. Each test starts from empty prefs, loads a scene, sends
 * messages or one-frame input, steps frames, and checks objects found by name, component fields,
 * saved prefs and printed lines. Scenes, pending loads, input and prefs are static engine state
 * shared by every test, so tests run one at a time. Each helper that acts also runs one frame and
 * returns what was printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of shared/jobs.md, played through the example's scenes, then the rules they rest on.
public class Testy
{
    /// <summary>
    /// Registered once for the class; AddScene appends, so a second registration would only add
    /// duplicates.
    /// </summary>
    static Testy() => Sceny.Registruj();

    /// <summary>
    /// xUnit builds a new instance for each test, so prefs start empty every time; the file on disk
    /// is not rewritten until something calls Save.
    /// </summary>
    public Testy() => PlayerPrefs.DeleteAll();

    /// <summary>
    /// LoadLevel only queues; the Step in Vystup builds the scene and runs its Awake, OnEnable,
    /// Start and first Update.
    /// </summary>
    static string Nacitaj(string scena) => Vystup(() => Application.LoadLevel(scena));

    /// <summary>
    /// Null both when no active object has the name and when that object lacks a T.
    /// </summary>
    static T Najdi<T>(string meno) where T : class => GameObject.Find(meno)?.GetComponent<T>();

    /// <summary>
    /// A third name passes that object's Collider2D, as a contact would; a first name that Find
    /// misses throws NullReferenceException.
    /// </summary>
    static string Posli(string objekt, string metoda, string ine = null) =>
        Vystup(() => GameObject.Find(objekt).SendMessage(metoda, ine == null ? null : Najdi<Collider2D>(ine)));

    /// <summary>
    /// The flag lasts one frame, because Step clears it at its end.
    /// </summary>
    static string Klik() => Vystup(() => Input.mouseDown = true);

    /// <summary>
    /// Touches a main part of the obstacle; Job07 expects this to kill a player of another colour.
    /// </summary>
    static string Umri() => Posli("Hlavna1", "OnTriggerEnter2D", "Player");

    static void Cakaj(float sekundy)
    {
        // With the fixed 1/60 s step, 1.5 s runs about 90 frames, past the 1 s death countdown.
        for (int i = 0; i < sekundy / Time.deltaTime; i++)
            Application.Step();
    }

    // Runs the action and one frame; returns what they printed.
    static string Vystup(Action akcia)
    {
        TextWriter povodny = Console.Out;
        var vystup = new StringWriter();
        Console.SetOut(vystup);
        try
        {
            akcia();
            Application.Step();
        }
        finally
        {
            // Restored even when the action or the frame throws, so later output still reaches the
            // console.
            Console.SetOut(povodny);
        }
        return vystup.ToString();
    }

    /// <summary>
    /// The obstacle colours with lightBulb 0, the default; Paleta1 is the set expected with
    /// lightBulb 1.
    /// </summary>
    static readonly Color[] Paleta0 = { Color.green, Color.blue, Color.red, new Color(.5f, 0f, 1f, 1f) };
    static readonly Color[] Paleta1 = { new Color(.255f, .165f, 1f, 1f), new Color(0f, 1f, .195f, 1f), new Color(1f, .845f, 0f, 1f), new Color(.975f, .24f, .945f, 1f) };

    // Jobs 1 to 19

    [Fact]
    public void Job01_StarAddsAPoint()
    {
        Nacitaj("scenaHra");
        // Hviezda is found in the obstacle copy, because the prefab's child is outside the scene.
        string vystup = Posli("Hviezda", "OnTriggerEnter2D", "Player");
        Assert.Equal("1", Najdi<Text>("Score").text);
        Assert.Null(GameObject.Find("Hviezda"));
        Assert.NotNull(GameObject.Find("EfektHviezdy(Clone)"));
        Assert.Contains("sound: hviezda", vystup);
    }

    [Fact]
    public void Job02_HeartEveryFifteenStars()
    {
        Nacitaj("scenaHra");
        PlayerScript player = Najdi<PlayerScript>("Player");
        // Fourteen points give no heart; the fifteenth is expected to place a copy 10 units above
        // the player.
        for (int i = 0; i < 14; i++)
            player.PripocitajBod();
        Assert.Null(GameObject.Find("Srdce(Clone)"));
        player.PripocitajBod();
        Assert.Equal(player.transform.position.y + 10, GameObject.Find("Srdce(Clone)").transform.position.y);
    }

    [Fact]
    public void Job03_PickUpAHeart()
    {
        Nacitaj("scenaHra");
        string vystup = Posli("Srdce", "OnTriggerEnter2D", "Player");
        Assert.Equal(1, PlayerPrefs.GetInt("srdcia"));
        Assert.Contains("vibrate", vystup);
        Assert.Contains("sound: srdce", vystup);
        Assert.NotNull(GameObject.Find("EfektSrdca(Clone)"));
        Assert.Null(GameObject.Find("Srdce"));
    }

    [Fact]
    public void Job04_HeartRecordedInSettingsOnAFreshInstall()
    {
        Nacitaj("scenaHra");
        Heart heart = Najdi<Heart>("Srdce");
        heart.UberJednoSrdiecko();
        string nastavenie = PlayerPrefs.GetString("systemSettings");
        // On an empty install, a 20-character string is expected, with index 3 holding 1 after one
        // call and 2 after two.
        Assert.Matches("^[0-8]{3}1[0-8]{16}$", nastavenie);
        heart.UberJednoSrdiecko();
        Assert.Equal('2', PlayerPrefs.GetString("systemSettings")[3]);
    }

    [Fact]
    public void Job05_ObstacleTakesItsColours()
    {
        Nacitaj("scenaHra");
        NPrekazka prekazka = Najdi<NPrekazka>("Prekazka");
        Assert.Contains(prekazka.farbaPrekazky, Paleta0);
        Assert.All(prekazka.hlavneCasti, c => Assert.Equal(prekazka.farbaPrekazky, c.color));
        Assert.Equal(Color.white, prekazka.spriteHviezdy.color);
        Posli("Gulicka", "OnTriggerEnter2D", "Player");
        Posli("Hviezda", "OnTriggerEnter2D", "Player");
        // Turning the obstacle off and on again is expected to bring back the ball and the star
        // taken above.
        prekazka.gameObject.SetActive(false);
        prekazka.gameObject.SetActive(true);
        Assert.True(prekazka.gulickaPremeny.activeSelf && prekazka.hviezda.activeSelf);
    }

    [Fact]
    public void Job06_ColourSwitchBall()
    {
        Nacitaj("scenaHra");
        Posli("Gulicka", "OnTriggerEnter2D", "Player");
        Assert.Equal(Najdi<NPrekazka>("Prekazka").farbaPrekazky, Najdi<PlayerScript>("Player").GetFarbaHraca());
        Assert.Null(GameObject.Find("Gulicka"));
    }

    [Fact]
    public void Job07_PartOfAnotherColourKills()
    {
        Nacitaj("scenaHra");
        Umri();
        Assert.False(Najdi<SpriteRenderer>("Player").enabled);
        Assert.NotNull(GameObject.Find("Zapinac(Clone)"));
    }

    [Fact]
    public void Job08_DeathShowsTheGameOverPanel()
    {
        // Five banked stars plus this run's one star give 6 once the panel opens.
        PlayerPrefs.SetInt("pocetHviezd", 5);
        Nacitaj("scenaHra");
        Posli("Hviezda", "OnTriggerEnter2D", "Player");
        Umri();
        Assert.NotNull(GameObject.Find("EfektSmrti(Clone)"));
        Assert.True(Najdi<Rigidbody2D>("Player").isKinematic);
        Assert.Null(GameObject.Find("DeadPanel"));
        // The panel stays hidden until the 1 s countdown has passed.
        Cakaj(1.5f);
        Assert.Equal("1", Najdi<Text>("DeadScore").text);
        Assert.Equal(6, PlayerPrefs.GetInt("pocetHviezd"));
        Assert.Null(GameObject.Find("Zapinac(Clone)"));
        // HrajZnova queues a reload that the Step in Posli performs, so Score is back to 0.
        Posli("DeadPanel", "HrajZnova");
        Assert.Equal("0", Najdi<Text>("Score").text);
    }

    [Fact]
    public void Job09_AdEveryThirdRun()
    {
        for (int beh = 1; beh <= 3; beh++)
        {
            Nacitaj("scenaHra");
            string vystup = Umri();
            // Prefs carry over between loads, so banner reads 1, 2, then 0 (3 % 3), and only the
            // third death shows the ad.
            Assert.Equal(beh % 3, PlayerPrefs.GetInt("banner"));
            Assert.Equal(beh == 3, vystup.Contains("ad: interstitial"));
        }
    }

    [Fact]
    public void Job10_FinishLineReturnsTheScore()
    {
        Nacitaj("scenaHraChallenge");
        Posli("Hviezda", "OnTriggerEnter2D", "Player");
        // The finish line returns the score of one star and counts toward the ad counter.
        Assert.Equal(1, Najdi<PlayerScript>("Player").FinishLineMethod());
        Assert.Equal(1, PlayerPrefs.GetInt("banner"));
    }

    [Fact]
    public void Job11_TapJumps()
    {
        Nacitaj("scenaHra");
        Assert.Contains("sound: buble", Klik());
        Assert.Equal(new Vector2(0, 100), Najdi<Rigidbody2D>("Player").velocity);
        Nacitaj("scenaHraReversed");
        Klik();
        Assert.Equal(new Vector2(0, -100), Najdi<Rigidbody2D>("Player").velocity);
    }

    [Fact]
    public void Job12_LevelSetUp()
    {
        PlayerPrefs.SetInt("lightBulb", 1);
        PlayerPrefs.SetInt("aktualnyHrac", 2);
        Nacitaj("scenaHra");
        Assert.Equal(Color.white, Najdi<Camera>("Main Camera").backgroundColor);
        // The sprite is loaded under the chosen player number, so a file named 2 must sit in
        // Resources beside the test binaries.
        Assert.Equal("2", Najdi<SpriteRenderer>("Player").sprite.name);
        Assert.Equal(0, Najdi<Rigidbody2D>("Player").gravityScale);
        Klik();
        // Gravity is zero until the first click, then -1.5.
        Assert.Equal(-1.5f, Najdi<Rigidbody2D>("Player").gravityScale);
    }

    [Fact]
    public void Job13_Pause()
    {
        Nacitaj("scenaHra");
        // Escape opens the pause panel and freezes the player; pressed again while the panel is
        // open, it closes it.
        Vystup(() => Input.keysDown.Add(KeyCode.Escape));
        Assert.NotNull(GameObject.Find("PausePanel"));
        Assert.True(Najdi<Rigidbody2D>("Player").isKinematic);
        Posli("GameManager", "VypniPanel");
        Assert.Null(GameObject.Find("PausePanel"));
        Assert.False(Najdi<Rigidbody2D>("Player").isKinematic);
        Posli("GameManager", "ZapniPanel");
        Assert.NotNull(GameObject.Find("PausePanel"));
        Vystup(() => Input.keysDown.Add(KeyCode.Escape));
        Assert.Null(GameObject.Find("PausePanel"));
        Assert.False(Najdi<Rigidbody2D>("Player").isKinematic);
        Posli("GameManager", "NacitajMenu");
        Assert.Equal("scenaMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Job14_ObstaclePool()
    {
        Nacitaj("scenaHra");
        InstanceHolder holder = Najdi<InstanceHolder>("GameManager");
        // The pool holds one inactive copy, whose NPrekazka fields point into the copy rather than
        // the prefab.
        GameObject kopia = Assert.Single(holder.listPrekazok);
        Assert.False(kopia.activeSelf);
        Assert.NotSame(holder.polePrekazok[0], kopia);
        Assert.Same(kopia.transform, kopia.GetComponent<NPrekazka>().hlavneCasti[0].transform.parent);
    }

    [Fact]
    public void Job15_BinRetiresAPassedObstacle()
    {
        Nacitaj("scenaHra");
        // Find returns the scene copy's Zberac, since the pooled copy is inactive and the prefab
        // is outside the scene.
        Posli("Kos", "OnTriggerExit2D", "Zberac");
        Assert.Null(GameObject.Find("Prekazka"));
    }

    [Fact]
    public void Job16_HelpPanel()
    {
        Nacitaj("scenaMenu");
        Posli("Menu", "ShowPanel");
        Assert.NotNull(GameObject.Find("QuestionMarkPanel"));
        Posli("Menu", "Hidepanel");
        Assert.Null(GameObject.Find("QuestionMarkPanel"));
    }

    [Fact]
    public void Job17_ChooseAReversedLevel()
    {
        // Item 1 is expected to be unlocked and marked completed; item 2 stays locked.
        PlayerPrefs.SetInt("reversedC1", 1);
        Nacitaj("scenaReversed");
        ReversedItem prvy = Najdi<ReversedItem>("Reversed1");
        Assert.True(prvy.odomknuty.activeSelf && prvy.completedMark.activeSelf);
        Assert.True(Najdi<ReversedItem>("Reversed2").neodomknuty.activeSelf);
        Posli("Reversed1", "StlacenieItemu");
        Assert.Equal(1, PlayerPrefs.GetInt("aktualnaChallenge"));
        Assert.Equal("scenaHraReversed", Application.loadedLevelName);
    }

    [Fact]
    public void Job18_DailyWheel()
    {
        Nacitaj("scenaRuleta");
        Assert.Null(GameObject.Find("DailyObsadene"));
        Posli("Ruleta", "ZatocRuletu");
        // Twenty seconds, about 1200 frames, are waited before the prize is checked.
        Cakaj(20);
        Assert.Matches("^([0-9]+)x$", Najdi<Text>("PocetKusov").text);
        Assert.True(PlayerPrefs.GetInt("pocetHviezd") > 0 || PlayerPrefs.GetInt("pocetKlucov") == 1);
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("PDDen"));
        Posli("RuletaWinPanel", "ZavriPanel");
        Assert.NotNull(GameObject.Find("DailyObsadene"));
        Posli("Ruleta", "TlacidloMenu");
        Assert.Equal("scenaMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Job19_ShopChoosesAndBuys()
    {
        // Item 3 costs 20 of the 25 stars; a second press on the bought item chooses it and
        // returns to the menu.
        PlayerPrefs.SetInt("pocetHviezd", 25);
        Nacitaj("scenaObchod");
        Assert.Equal(new Color(0.565f, 0.275f, .675f), GameObject.Find("Item1").transform.GetChild(1).GetComponent<Image>().color);
        Posli("Item3", "StlacenieItemu");
        Assert.Equal(5, PlayerPrefs.GetInt("pocetHviezd"));
        Assert.Equal(2, PlayerPrefs.GetInt("pocetOdomknutych"));
        Posli("Item3", "StlacenieItemu");
        Assert.Equal(3, PlayerPrefs.GetInt("aktualnyHrac"));
        Assert.Equal("scenaMenu", Application.loadedLevelName);
    }

    // The rules the jobs rest on

    [Fact]
    public void SoundsOnlyWhenZvukyIsOne()
    {
        PlayerPrefs.SetInt("zvuky", 0);
        Nacitaj("scenaHra");
        // Job01 prints sounds with zvuky unset, so an unset key plays sound, while 0 silences both
        // the star and the jump.
        Assert.DoesNotContain("sound", Posli("Hviezda", "OnTriggerEnter2D", "Player") + Klik());
    }

    [Fact]
    public void HeartCountsStopAtThree()
    {
        PlayerPrefs.SetInt("srdcia", 3);
        // With index 3 already at 3, a removal leaves it at 3 and a pickup leaves srdcia at 3,
        // though the heart is still taken.
        PlayerPrefs.SetString("systemSettings", "11131111111111111111");
        Nacitaj("scenaHra");
        Najdi<Heart>("Srdce").UberJednoSrdiecko();
        Assert.Equal('3', PlayerPrefs.GetString("systemSettings")[3]);
        Posli("Srdce", "OnTriggerEnter2D", "Player");
        Assert.Equal(3, PlayerPrefs.GetInt("srdcia"));
        Assert.Null(GameObject.Find("Srdce"));
    }

    [Fact]
    public void EdgePartsNeverTakeTheMainColourInBothPalettes()
    {
        foreach (int lightBulb in new[] { 0, 1 })
        {
            PlayerPrefs.SetInt("lightBulb", lightBulb);
            Nacitaj("scenaHra");
            NPrekazka prekazka = Najdi<NPrekazka>("Prekazka");
            Color[] paleta = lightBulb == 0 ? Paleta0 : Paleta1;
            // Twenty re-enables per palette: the three edge parts must take exactly the three
            // colours other than the main one.
            for (int i = 0; i < 20; i++)
            {
                prekazka.gameObject.SetActive(false);
                prekazka.gameObject.SetActive(true);
                Assert.Contains(prekazka.farbaPrekazky, paleta);
                Assert.Equal(3, prekazka.okrajoveCasti.Select(c => c.color).Distinct().Count());
                Assert.All(prekazka.okrajoveCasti, c => Assert.Contains(c.color, paleta.Except(new[] { prekazka.farbaPrekazky })));
            }
        }
        // After the loop lightBulb is 1, where the star is expected to be black.
        Assert.Equal(Color.black, Najdi<NPrekazka>("Prekazka").spriteHviezdy.color);
    }

    [Fact]
    public void PartOfThePlayersColourLetsItPass()
    {
        Nacitaj("scenaHraChallenge");
        Posli("Gulicka", "OnTriggerEnter2D", "Player");
        Umri();
        // Having taken the obstacle colour from the ball, the player survives, with the sprite
        // still on and no Zapinac.
        Assert.True(Najdi<SpriteRenderer>("Player").enabled);
        Assert.Null(GameObject.Find("Zapinac(Clone)"));
    }

    [Fact]
    public void ChallengeAndReversedLevelsShowTheChallengePanel()
    {
        foreach (string scena in new[] { "scenaHraChallenge", "scenaHraReversed" })
        {
            Nacitaj(scena);
            Umri();
            Cakaj(1.5f);
            Assert.NotNull(GameObject.Find("DeadChallengePanel"));
            Posli("DeadChallengePanel", "HrajZnova");
            // HrajZnova reloads the scene, and the rebuilt panel starts hidden.
            Assert.Null(GameObject.Find("DeadChallengePanel"));
        }
    }

    [Fact]
    public void ChallengeAndDarknessLevels()
    {
        PlayerPrefs.SetInt("aktualnaChallenge", 2);
        Nacitaj("scenaHraChallenge");
        Assert.NotNull(GameObject.Find("Level2(Clone)"));
        Klik();
        Assert.Equal(0, Najdi<Rigidbody2D>("Player").gravityScale);
        Nacitaj("scenaHraDarkness");
        Assert.Equal(new Color(0f, 0f, 0f, 0f), Najdi<Camera>("Main Camera").backgroundColor);
        // Darkness expects a clear background and a Diffuse material on the star, so Resources
        // needs a Diffuse file ending in .mat.
        Assert.Equal("Diffuse", Najdi<SpriteRenderer>("Hviezda").material.name);
        Klik();
        Assert.Equal(0, Najdi<Rigidbody2D>("Player").gravityScale);
    }

    [Fact]
    public void LockedReversedLevelDoesNotLoad()
    {
        Nacitaj("scenaReversed");
        // There is no reversedC2 pref, so item 2 is locked and the press keeps the scene.
        Posli("Reversed2", "StlacenieItemu");
        Assert.Equal("scenaReversed", Application.loadedLevelName);
    }

    [Fact]
    public void WheelSectors()
    {
        Nacitaj("scenaRuleta");
        RuletaPanelScript ruleta = Najdi<RuletaPanelScript>("Ruleta");
        // Value 10 is expected to pay 50 stars and value 280 one key, each shown with its count
        // and sprite.
        ruleta.VyhodnotVyhru(10);
        Assert.Equal(50, PlayerPrefs.GetInt("pocetHviezd"));
        Assert.Equal(("50x", "hviezda"), (Najdi<Text>("PocetKusov").text, Najdi<Image>("RuletaWinPanel").sprite.name));
        ruleta.VyhodnotVyhru(280);
        Assert.Equal(1, PlayerPrefs.GetInt("pocetKlucov"));
        Assert.Equal(("1x", "kluc"), (Najdi<Text>("PocetKusov").text, Najdi<Image>("RuletaWinPanel").sprite.name));
    }

    [Fact]
    public void WheelOnceADay()
    {
        DateTime vcera = DateTime.Now.AddDays(-1);
        foreach (DateTime datum in new[] { vcera, DateTime.Now })
        {
            PlayerPrefs.SetInt("PDRok", datum.Year);
            PlayerPrefs.SetInt("PDMesiac", datum.Month);
            PlayerPrefs.SetInt("PDDen", datum.Day);
            Nacitaj("scenaRuleta");
            // A spin recorded yesterday leaves the wheel free; one recorded today shows
            // DailyObsadene.
            Assert.Equal(datum != vcera, GameObject.Find("DailyObsadene") != null);
        }
    }

    [Fact]
    public void ShopPaysWithAKeyFirstAndStaysLockedWithoutEnoughStars()
    {
        PlayerPrefs.SetInt("pocetKlucov", 1);
        PlayerPrefs.SetInt("pocetHviezd", 15);
        Nacitaj("scenaObchod");
        // A key is spent before stars: stars stay at 15 and pref 2 marks item 2 as bought.
        Posli("Item2", "StlacenieItemu");
        Assert.Equal((0, 15, 1), (PlayerPrefs.GetInt("pocetKlucov"), PlayerPrefs.GetInt("pocetHviezd"), PlayerPrefs.GetInt("2")));
        Posli("Item3", "StlacenieItemu");
        // Fifteen stars are short of 20, so item 3 stays locked and its unlocked view stays
        // hidden.
        Assert.Equal((15, 0), (PlayerPrefs.GetInt("pocetHviezd"), PlayerPrefs.GetInt("3")));
        Assert.False(GameObject.Find("Item3").transform.GetChild(1).gameObject.activeSelf);
    }
}
