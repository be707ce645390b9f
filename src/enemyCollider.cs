using UnityEngine;

/// <summary>
/// Has no behaviour; it only attaches as a component.
/// </summary>
public class enemyCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
