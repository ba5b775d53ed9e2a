using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class RoleController : MonoBehaviour
{
	private CharacterController characterController;
	private Transform mthis;
	private Vector3 moveDir = Vector3.zero;
	
	// Use this for initialization
	void Start ()
	{
		mthis = transform;
		characterController = GetComponent<CharacterController>();
		Helper.Log(characterController);
		CameraController cc = GetComponent<CameraController>();
		// This needs a CameraController on the same object, otherwise it throws.
		cc.Init();
	}
	
	// Update is called once per frame
	void Update ()
	{
		moveDir = MoveControl();
		Move();
		
	}
	
	Vector3 MoveControl()
	{
		Vector3 v3 = Vector3.zero;
		v3 = new Vector3(Input.GetAxis("Horizontal"),0,Input.GetAxis("Vertical"));
		return v3;
	}
	
	void Move()
	{
		if(!moveDir.Equals(Vector3.zero)){
			transform.rotation = Quaternion.LookRotation(moveDir);//让物体朝向运动的方向
		}
		// Adds a large constant downward push to keep the controller on the ground.
		moveDir += Vector3.down * 100;
		// The step is scaled by deltaTime, so movement speed does not depend on the frame rate;
		// 2.7 a second is the old 0.09 a frame at the game's 30 frames a second.
		characterController.Move((moveDir)* 2.7f * Time.deltaTime);
	}
	
}
