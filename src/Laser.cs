using UnityEngine;

/// <summary>
/// Climbs at 1 unit per second and is destroyed above the top of the view.
/// </summary>
public class Laser : MonoBehaviour 
{
	private float speed;
	// Use this for initialization
	void Start () {
	
		speed = 1f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		gameObject.transform.Translate (Vector3.up * speed * Time.deltaTime);
		Vector2 topRight = Camera.main.ViewportToWorldPoint (new Vector2 (1, 1));
		if (transform.position.y > topRight.y) {
			Destroy (gameObject);
		}
	}
}
