using UnityEngine;
using System;

[Serializable]
public class folowHeli : MonoBehaviour
{
	GameObject targetHeli;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Searched every frame, so the rig waits until the spawned helicopter exists.
		targetHeli=GameObject.Find("Apache(Clone)");
		if(targetHeli!=null)
		{
			transform.position = targetHeli.transform.position;
			transform.rotation = targetHeli.transform.rotation;
		}
		
	}
}
