/*
 * Free-fly control: mouse motion accumulates yaw and pitch, and the Vertical and Horizontal axes
 * move along the current facing.
 */
using System;
using UnityEngine;

[Serializable]
public class flyControllerScript : MonoBehaviour {

	public float lookSpeed;
	public float moveSpeed;
	public float rotationX;
	public float rotationY;


	public flyControllerScript () {
		lookSpeed = 15f;
		moveSpeed = 15f;
	}

	public void Update () {
		rotationX += Input.GetAxis("Mouse X") * lookSpeed;
		rotationY += Input.GetAxis("Mouse Y") * lookSpeed;
		// Pitch stops at straight up or down, so the view cannot flip over.
		rotationY = Mathf.Clamp(rotationY, -90f, 90f);

		// Rotation is rebuilt from the totals each frame, yaw about up first, then pitch about the
		// turned left axis.
		transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
		transform.localRotation = transform.localRotation * Quaternion.AngleAxis(rotationY, Vector3.left);

		transform.position = transform.position + transform.forward * moveSpeed * Input.GetAxis("Vertical");
		transform.position = transform.position + transform.right * moveSpeed * Input.GetAxis("Horizontal");
	}

}
