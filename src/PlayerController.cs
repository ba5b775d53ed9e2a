/*
 * Moves a CharacterController from touch drags on the left part of the screen, turned by the
 * camera's Y rotation. Each Update smooths heading and speed toward the drag, applies gravity and
 * jumping, and moves the controller. It then stores from the collision flags whether the character
 * stands on ground, which the next frame's gravity and smoothing read. A right click logs the
 * point hit on the Walk layer.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class PlayerController : BaseController
{
	public CameraController camController;
	
	private Vector3 targetDirection;
	
	public float speed = 1.5f;
	private Vector3  touchStart = Vector3.zero ;
	
	protected override void Start ()
	{
		
		base.Start();
		// A non-zero start heading gives LookRotation in Update a direction before any drag
		// arrives.
		moveDirection = transform.forward;
		
		camController = GetComponent<CameraController>();
		if(camController == null){
			Helper.LogError("no camera controller.");
		}
		
		controller = GetComponent<CharacterController>();
		if(controller == null){
			Helper.LogError("no CharacterController.");
		}
		
	}
	
	private void UpdateSmoothedMovementDirection ()
	{
		targetDirection = TouchMove();

		
        Quaternion q = Quaternion.Euler(0, camController.rotationY, 0);

        targetDirection = q * targetDirection;
		
		// Normalizing makes any drag length give magnitude 1, so moveSpeed eases toward speed (1.5
		// by default) while dragging and toward 0 otherwise.
		targetDirection = targetDirection.normalized ;
		
		if (targetDirection != Vector3.zero) {
			moveDirection = Vector3.Lerp(moveDirection, targetDirection, smoothDirection * Time.deltaTime);
			moveDirection = moveDirection.normalized;
		}
		
		float curSmooth = smoothSpeed * Time.deltaTime;
		// While airborne, speed eases half as fast.
		if (!grounded)
			curSmooth *= 0.5f;
		
		moveSpeed = Mathf.Lerp (moveSpeed, targetDirection.magnitude  * speed , curSmooth);
	}
	
	void Update ()
	{
		UpdateSmoothedMovementDirection();
	
		ApplyGravity();
		
		
		
		Vector3 movement = moveDirection * moveSpeed + new Vector3 (0, verticalSpeed,0);
		movement *= Time.deltaTime;
		
		// flags is assigned from Move, so grounded is true when the controller touches ground
		// below.
		CollisionFlags flags = 0;
        flags = controller.Move(movement);

		
		grounded = ((flags & CollisionFlags.CollidedBelow) != 0);

		transform.rotation = Quaternion.LookRotation(moveDirection);

        if (Input.GetMouseButtonDown(1))
        {
            Helper.Log(RayControl(Input.mousePosition));
        }
	}
	
	private void ApplyGravity ()
	{
		if (grounded)
		{
			// Gravity is still subtracted below, so a grounded character keeps a small downward
			// velocity that keeps CollidedBelow set.
			verticalSpeed = 0;
	
			if (canJump && Input.GetButton("Jump"))
			{
				verticalSpeed = jumpSpeed;
				jumping = true;
				SendMessage ("DidJump", SendMessageOptions.DontRequireReceiver);
			}
		}

		verticalSpeed -= gravity * Time.deltaTime;
	}


    //射线测试
    Vector3 RayControl(Vector3 pos)
    {
        Helper.LogWarning(pos);
        Ray ray = Camera.main.ScreenPointToRay(pos);

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 300f, 1 << LayerMask.NameToLayer("Walk")))
        {
            return hit.point;
        }
        return Vector3.zero;
    }
	
	
	Vector3 TouchMove()
	{
		int count = Input.touchCount ;
		
  		if( count == 0 )
  		{
  			return Vector3.zero ;
   		}
 
  		for( int i = 0 ; i < count ; i++ )
  		{
  			Touch touch = Input.GetTouch( i ) ;
  			Vector2 pos = touch.position ;
   			// Only touches left of 40% of the width steer; on a 1000-pixel-wide screen that means
   			// x below 400.
   			if( pos.x < (Screen.width*0.4f) )
   			{
   				if( touch.phase == TouchPhase.Began )
   				{
   					touchStart = new Vector3(touch.position.x , touch.position.y ,1);
   				}
   				else if( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled )
   				{
                    continue;
   				}
   				else
   				{
   					Vector2 v2 = touch.position;
   					// The drag's screen Y maps to world Z.
   					return new Vector3( v2.x-touchStart.x , 0 , touch.position.y-touchStart.y );	
   				}
   			}
   		}
   		return Vector3.zero ;
   	}
}
