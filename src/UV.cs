using UnityEngine;

public class UV : MonoBehaviour {
	
	public float scrollSpeed = 5;
	public float countX = 4;
	public float countY = 4;
	
	private Vector2 singleTexSize;
	
	private float tempTime = 1;
	
	private float offsetX = 0;
	
	private float offsetY = 0;
	
	private const float FTime = 1.0f;

	// Use this for initialization
	void Start () {
		singleTexSize = new Vector2(1.0f/countX,1.0f/countY);
		
		GetComponent<Renderer>().material.mainTextureScale = singleTexSize;
		offsetX = 0;
		// Offset origin is the bottom, so the top row starts at 1 minus frame height: 4 rows gives
		// 0.75.
		offsetY = 1.0f - singleTexSize.y;
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex",new Vector2(offsetX,offsetY));
	}
	
	public void ReStart()
	{
		offsetX = 0;
		offsetY = 1.0f - singleTexSize.y;
		
		tempTime = FTime;
		
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex",new Vector2(offsetX,offsetY));
	}
	
	// Update is called once per frame
	void Update () {
		if(!this.enabled)	return;
		
		// One frame per FTime/scrollSpeed seconds: speed 5 gives 0.2s.
		tempTime -= Time.deltaTime*scrollSpeed;
		
		if(tempTime < 0)
		{
			tempTime = FTime;
			
			offsetX += singleTexSize.x;
			
			// 0.99 and -0.01 absorb float drift from repeated adding.
			if(offsetX > 0.99f)
			{
				offsetX = 0;
				
				offsetY -= singleTexSize.y;
				if(offsetY < -0.01f)
				{
					offsetY = 1 - singleTexSize.y;
				
				}
			}
			
			GetComponent<Renderer>().material.SetTextureOffset("_MainTex",new Vector2(offsetX,offsetY));
		}
	}
}
