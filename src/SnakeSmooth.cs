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
		// Closes the same share of the gap per second at any frame rate: 30% per frame at 60 fps.
		transform.position = transform.position + (target.position - transform.position) * (1f - Mathf.Exp(-Time.deltaTime/0.0467f));     	
	}
}
