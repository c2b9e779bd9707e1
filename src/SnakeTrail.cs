/*
 * Only holds a reference to a head object.
 */
using UnityEngine;

public class SnakeTrail : MonoBehaviour {
    
    public GameObject head;
}
