/*
 * Empty script; Sceny puts it, with a Collider2D, on the obstacle's Zberac child.
 */
using UnityEngine;

public class Zberac : MonoBehaviour {

}
