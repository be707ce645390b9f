/*
 * Scrolls the renderer's texture sideways by ScrollSpeed per second.
 */
using UnityEngine;

public class Scroll_Mapping : MonoBehaviour 
{
	public float Offset;
	public float ScrollSpeed = 0.5f;

	void Update()
	{
		Offset+=Time.deltaTime*ScrollSpeed;
		GetComponent<Renderer>().material.mainTextureOffset= new Vector2(Offset,0.01f);
	}
}
