using UnityEngine;

/// <summary>
/// Empty Unity behaviour; Start and Update do nothing.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
