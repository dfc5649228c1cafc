/*
 * Each frame turns the object toward the object named EnemyFirePos, found once in Start, by at
 * most speed radians per second.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyBulletRotate : MonoBehaviour
{
	public GameObject target;
	public float speed;
	void Start ()
	{
		target = GameObject.Find("EnemyFirePos");
	}
	
	void Update ()
	{
		Vector3 relativePos = target.transform.position - transform.position;
		float step = speed * Time.deltaTime;
		
		Vector3 newDir = Vector3.RotateTowards (transform.forward, relativePos, step, 0.0f);
		transform.rotation = Quaternion.LookRotation (newDir);
	}
}
