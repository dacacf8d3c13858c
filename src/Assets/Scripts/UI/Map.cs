/*
 * Map component whose Start and Update have no body, so it performs no work.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Map : MonoBehaviour {

    void Start () {
    }

    void Update () {

    }
}
