/*
 * Forwards each Loop call to RoleManager and counts a timer down by 0.1, resetting it to 1.0 once
 * it reaches zero.
 */
using UnityEngine;

public class GameManager : MySingleton<GameManager>, IManager
{
	float deletetime = 1.0f;
	
    
    public GameManager()
    {
        
    }
	
	public bool Init()
    {
        return true;
    }
    public void Loop()
    {
		MySingleton<RoleManager>.Instance.Loop();
		
		deletetime -= 0.1f;
		if(deletetime <= 0)
		{
			deletetime = 1.0f;
		}
	}
}
