/*
 * Holds the death panel back. OdosliReferencie stores the panels and the score, and each Update
 * then subtracts the frame time. Once cas is no longer positive, it opens the given panel and
 * destroys its own object, so it acts only once.
 */
using UnityEngine;

public class SpustacReklamyAPanela : MonoBehaviour {

    // cas efektu smrti pred zobrazenim panela
    private float cas = 1f;
    private DeadPanelScript deadPanelScript;
    private DeadChallengePanel deadChallengePanel;
    private GameObject koliznyRodic;
    private GameObject player;
    private int score;

    public void OdosliReferencie(DeadPanelScript deadPanelScript, DeadChallengePanel deadChallengePanel, GameObject koliznyRodic, GameObject player, int score)
    {
        this.deadPanelScript = deadPanelScript;
        this.deadChallengePanel = deadChallengePanel;
        this.koliznyRodic = koliznyRodic;
        this.player = player;
        this.score = score;
    }

    public void Update()
    {
        cas -= Time.deltaTime;

        if (cas > 0)
        {
            return;
        }

        // nekonecne levely maju deadPanelScript, challenge a reversed levely deadChallengePanel
        if (deadPanelScript != null)
        {
            deadPanelScript.ZapniPanel(score);
        }
        else
        {
            // At least one panel must have been passed in, or this throws.
            deadChallengePanel.ZapniPanel();
        }

        Destroy(gameObject);
    }

}
