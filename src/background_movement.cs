/*
 * Scrolls this object, and optionally the main camera, by speed times direction per second. Two
 * tiles named "0" and "1" leapfrog 1024 units.
 */
using System;
using UnityEngine;

public class background_movement : MonoBehaviour {
	public bool isLinkedToCamera = false;
	Vector3 movement;
	public GameObject[] movingBg;
	public Vector2 speed=new Vector2(2,2);
	public Vector2 direction=new Vector2(-1,0);
	

	void Update () {
		movement=new Vector3(speed.x*direction.x,speed.y*direction.y,0);
		
		// For example, with direction (0,1) and speed (2,2), a tile reaching y 1025 while the
		// other sits at 30 jumps to -994. The default direction (-1,0) never triggers this.
		if (transform.localPosition.y>1024) {
			Vector3 pos;
			pos=transform.localPosition;
			if (gameObject.name.Equals("0")) {
				pos.y = movingBg[1].transform.localPosition.y-1024;
			}
			if (gameObject.name.Equals("1")) {
				pos.y = movingBg[0].transform.localPosition.y-1024;
			}
			transform.localPosition=pos;
		}
		
		movement *= Time.deltaTime;
		transform.Translate(movement);
		if (isLinkedToCamera) 
		{
			Camera.main.transform.Translate(movement);
		}
	}
	
	void LateUpdate(){
	}
}
