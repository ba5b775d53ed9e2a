using UnityEngine;

/// <summary>
/// Test helper that plays a movie full screen.
/// </summary>
public class MoviePlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void StartMovie(string moviename)
    {
        // Hidden control mode gives the player no skip or stop controls while it plays.
        Handheld.PlayFullScreenMovie(moviename, Color.black, FullScreenMovieControlMode.Hidden);
    }
}
