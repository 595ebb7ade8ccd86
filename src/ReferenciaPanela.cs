/*
 * Holds an inspector-assigned DeadChallengePanel reference and has no behaviour of its own.
 */
using UnityEngine;

public class ReferenciaPanela : MonoBehaviour {

    public DeadChallengePanel deadCHallengePanel;
	
}
