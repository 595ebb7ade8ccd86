/*
 * Registers the scenes, loads index 0 (scenaMenu, registered first) and runs a frame, then reads
 * standard input. Each line becomes one-frame input, a message or a run of frames, and each is
 * followed by a step, while show prints the active hierarchy. Exceptions are printed and reading
 * continues.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The start: the host's loop over commands typed on standard input, one a line (see README).
Sceny.Registruj();
// LoadLevel only queues the index; Step builds and wakes the scene.
Application.LoadLevel(0);
Application.Step();

string riadok;
while ((riadok = Console.ReadLine()) != null)
{
    string[] slova = riadok.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (slova.Length == 0 ? "" : slova[0])
        {
            case "": break;
            case "load": Application.LoadLevel(slova[1]); Application.Step(); break;
            // Step clears this input at the end of the frame, so it counts once.
            case "click": Input.mouseDown = true; Application.Step(); break;
            case "esc": Input.keysDown.Add(KeyCode.Escape); Application.Step(); break;
            case "wait":
                // Frames come from the fixed 1/60 s step, so wait 1.5 runs about 90.
                for (int i = 0; i < float.Parse(slova[1]) / Time.deltaTime; i++)
                    Application.Step();
                break;
            case "send":
                // An optional fourth word names the object whose Collider2D is passed.
                Najdi(slova[1]).SendMessage(slova[2], slova.Length > 3 ? Najdi(slova[3]).GetComponent<Collider2D>() : null);
                Application.Step();
                break;
            case "show":
                foreach (GameObject root in GameObject.roots)
                    Ukaz(root, "");
                break;
            default: Console.WriteLine("unknown command: " + slova[0]); break;
        }
    }
    catch (Exception e)
    {
        // Missing words, bad numbers and unknown scenes or objects land here.
        Console.WriteLine(e.Message);
    }
}

static GameObject Najdi(string meno) => GameObject.Find(meno) ?? throw new ArgumentException("no active object " + meno);

static void Ukaz(GameObject objekt, string odsadenie)
{
    // Inactive objects and their subtrees are skipped, as Find skips them.
    if (!objekt.activeSelf)
        return;
    string riadok = odsadenie + objekt.name;
    if (objekt.GetComponent<Text>() is Text text)
        riadok += $" text \"{text.text}\"";
    if (objekt.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
        riadok += $" sprite {sprite.sprite?.name} {sprite.color}{(sprite.enabled ? "" : " hidden")}";
    if (objekt.GetComponent<Image>() is Image image)
        riadok += $" image {image.sprite?.name} {image.color}";
    if (objekt.GetComponent<Rigidbody2D>() is Rigidbody2D rgb)
        riadok += $" velocity {rgb.velocity} gravityScale {rgb.gravityScale} isKinematic {rgb.isKinematic}";
    if (objekt.GetComponent<Camera>() is Camera kamera)
        riadok += $" background {kamera.backgroundColor}";
    Console.WriteLine(riadok);
    for (int i = 0; i < objekt.transform.childCount; i++)
        Ukaz(objekt.transform.GetChild(i).gameObject, odsadenie + "  ");
}
