/*
 * Holds movement state shared by character controllers: a subclass such as PlayerController
 * updates moveDirection, moveSpeed, verticalSpeed and grounded each frame, and the getters expose
 * them to other scripts. Start fills controller.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class BaseController : MonoBehaviour
{
	
	public CharacterController controller;
	public float gravity;

	public float jumpSpeed = 8f;
	public float smoothSpeed = 50;
	public float smoothDirection = 50;

	protected Vector3 moveDirection = Vector3.zero;
	public bool canJump;

	protected float verticalSpeed;
	public float moveSpeed;

	protected bool grounded;
	protected bool jumping;
	
	private float curTime;

	protected virtual void Start ()
	{
		controller = GetComponent<CharacterController>();
	}
	
	public float GetSpeed(){
		return moveSpeed;
	}
	
	public bool IsJumping(){
		return jumping;
	}
	
	public Vector3 GetDirection(){
		return moveDirection;
	}
	
}
