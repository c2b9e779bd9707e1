using UnityEngine;

public class SnakeSmooth : MonoBehaviour {
    public Transform target;

	// Use this for initialization
	void Start () {
        // Detaching means moving the former parent no longer drags this object.
        transform.SetParent(null);
	}
		
	// Update is called once per frame
	void Update () {
		// Each frame closes 0.005/deltaTime of the gap, e.g. half of it at 0.01 s per frame.
		transform.position = transform.position + (target.position - transform.position) / (Time.deltaTime/0.005f);     	
	}
}
