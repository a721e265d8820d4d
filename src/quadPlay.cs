using UnityEngine;

/// <summary>
/// Loops whatever video is the main texture on this object's material.
/// </summary>
public class quadPlay : MonoBehaviour {
  public MovieTexture movTexture;
  
	// Use this for initialization
	void Start () {
		
    // handle your playback here
    MovieTexture movie = (MovieTexture)GetComponent<Renderer>().material.mainTexture;
    movie.loop = true;
    movie.Play();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
  
}
