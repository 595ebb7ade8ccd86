/*
 * Pre-instantiates one inactive clone of each prefab in polePrekazok, parked at (-10,-10,-10), and
 * keeps the clones in listPrekazok in the same order.
 */
using UnityEngine;
using System.Collections.Generic;

public class InstanceHolder : MonoBehaviour {

    public GameObject[] polePrekazok;
    public List<GameObject> listPrekazok = new List<GameObject>();

    public void Start()
    {
        for (int i = 0; i < polePrekazok.Length; i++)
        {
            GameObject clone = Instantiate(polePrekazok[i], new Vector3(-10, -10, -10), new Quaternion());
            clone.SetActive(false);
            listPrekazok.Add(clone);
        }

    }

}
