using UnityEngine;

public class Delay : MonoBehaviour {
	
public float delayTime = 1;

	// Use this for initialization
	void Start () {
		// Hides this object and its children until delayTime seconds have passed.
		gameObject.SetActiveRecursively(false);
		
		Invoke("DelayFunc",delayTime);
	}
	
	void DelayFunc()
	{
		gameObject.SetActiveRecursively(true);
	}
}
