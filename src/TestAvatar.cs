using UnityEngine;

public class TestAvatar : MonoBehaviour
{
	private Animator animator;
	private float v;
	// Use this for initialization
	void Start ()
	{
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The forward axis is passed straight to the animator's Speed, so moving backward gives a
		// negative value.
		v = Input.GetAxis("Vertical");
		if(animator){
			animator.SetFloat("Speed",v);
		}
	}
	
}
