/*
 * Third-person mouse look: mouse X turns the player, mouse Y tilts the camera within 45 degrees
 * either way, and the camera orbits the player at its starting offset. Each step places the camera
 * from the current angles before applying the new ones.
 */
using UnityEngine;

public class RoleView : MonoBehaviour {
	public int MouseSpeed = 3;
	public int RotateSpeed = 10;
	public Transform ViewCamera;
	private Vector3 offset;
	private float ViewX;
	private float ViewY;

	// Use this for initialization
	void Start () {
		// Captured once, so the camera stays at this distance from the player.
		offset = ViewCamera.position - transform.position;	
	}

	void FixedUpdate()
	{
		float mouseX = Input.GetAxis ("Mouse X");
		float mouseY = Input.GetAxis ("Mouse Y");
		ViewBehindRole ();
		ViewX += mouseX * MouseSpeed;
		ViewY -= mouseY * MouseSpeed;
		ViewY = Mathf.Clamp(ViewY, -45, 45);
		transform.eulerAngles = new Vector3 (0, ViewX, 0);
		ViewCamera.transform.eulerAngles = new Vector3 (ViewY, ViewX, 0);
	}//FixedUpdate

	void ViewBehindRole()//視角跟隨
	{
		//獲取當前視角的Euler角
		float RotationX = ViewCamera.transform.eulerAngles.x;
		// The player's x angle is 0 after each step, since only its yaw is set, so this eases the
		// camera pitch toward level.
		float RotationY = transform.eulerAngles.x;
		float xAngle = Mathf.LerpAngle (RotationX, RotationY, Time.deltaTime * RotateSpeed);

		//獲取當前視角Y
		float RotationA = ViewCamera.transform.eulerAngles.y;
		float RotationB = transform.eulerAngles.y;
		float yAngle = Mathf.LerpAngle (RotationA, RotationB, Time.deltaTime * RotateSpeed);
		Quaternion rotation = Quaternion.Euler (xAngle, yAngle, 0);

		//更新相機視角
		ViewCamera.transform.position = transform.position + rotation * offset;
		ViewCamera.transform.LookAt (transform);
	}//ViewBehindRole
}
