/*
 * Advances a float by flowSpeed per second each frame and feeds it to the "Flow" input of the
 * renderer's procedural material, then rebuilds that material's textures.
 */
using UnityEngine;
using System.Collections;

public class AnimateProceduralTextureScript : MonoBehaviour 
	{
	public float flowSpeed;
	float flowVal = 1.0f;
	
	void Update () 
		{
		flowVal+= flowSpeed * Time.deltaTime;
		
		if(gameObject.active == true)
			{StartCoroutine(animateTexture());}
		}
	
	IEnumerator animateTexture() 
		{
		ProceduralMaterial substance = renderer.sharedMaterial as ProceduralMaterial;
 		if (substance)
			{
			substance.SetProceduralFloat("Flow", flowVal);
	        substance.RebuildTextures();
			}	
		yield return 0;
		}
	}
