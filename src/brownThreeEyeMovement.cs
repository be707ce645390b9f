/*
 * Cycles the SpriteRenderer through spr[0] to spr[sprLim], holding each frame for sprSpeed seconds
 * and restarting forever; sprLim is the last index shown, so it must stay below spr.Length.
 */
using UnityEngine;
using System.Collections;

public class brownThreeEyeMovement : MonoBehaviour {

	public Sprite[] spr = new Sprite[0];

	public int sprLim;

	public float sprSpeed;

	private SpriteRenderer sprRend;

	void Awake()
	{
		//locates the sprite renderer
		sprRend = GetComponent<SpriteRenderer>();
		StartCoroutine("SprAnim");
	}

	//allows the pupils to move
	IEnumerator SprAnim()
	{

		while(true)
		{
			for (int i = 0; i <= sprLim; i++)
			{
				sprRend.sprite = spr[i];
				yield return new WaitForSeconds (sprSpeed);
			}

			yield return new WaitForSeconds (0f);
		}
	}
}
