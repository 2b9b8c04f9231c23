/*
 * Turns screen fractions (0 to 1 of Screen.width and Screen.height) into pixel rectangles and
 * positions for GUI layout, and plays one-shot 2D sounds. The square variants scale size by screen
 * width only, so a square keeps its shape on any aspect ratio.
 */
using UnityEngine;

[System.Serializable]
public class HelpClass : MonoBehaviour {
	/// <summary>
	/// On an 800x600 screen, (0.5, 0.5, 0.25, 0.1) gives Rect(400, 300, 200, 60).
	/// </summary>
	public static Rect ScrRect(float x, float y, float wd, float ht) {  		
		return new Rect(x*Screen.width, y*Screen.height, wd*Screen.width, ht*Screen.height);  	
	}
	
	/// <summary>
	/// Both sides derive from size*width, and the ratios set the shape: size 0.1 with ratios 2 and
	/// 1 on an 800-wide screen gives 160x80.
	/// </summary>
	public static Rect ScrRect(float x, float y, float size, float xratio, float yratio) {  		
		return new Rect(x*Screen.width, y*Screen.height, size*Screen.width*xratio, size*Screen.width*yratio);  
	}
	
	/// <summary>
	/// Returns the centre of the square that ScrRect(x, y, size) covers: the corner offset by half
	/// the width-based size on both axes.
	/// </summary>
	public static Vector2 ScrPos(float x, float y, float size) {
		return new Vector2(x*Screen.width + size*Screen.width*0.5f, y*Screen.height+size*Screen.width*0.5f);
	}
	
	public static Rect ScrRect(float x, float y, float size) {  		
		return new Rect(x*Screen.width, y*Screen.height, size*Screen.width, size*Screen.width);  
	}
	
	/// <summary>
	/// Treats x,y as a centre point. The corner moves back by size*width/2 horizontally and
	/// size*height/2 vertically.
	/// </summary>
	public static Rect ScrRectCenter(float x, float y, float size) {  		
		return new Rect(x*Screen.width-size*Screen.width*0.5f, y*Screen.height-size*Screen.height*0.5f, size*Screen.width, size*Screen.width);  
	}
	
	public static Rect ScrRectCenter(float x, float y, float xsize, float ysize) {  		
		return new Rect(x*Screen.width-xsize*Screen.width*0.5f, y*Screen.height-ysize*Screen.height*0.5f, xsize*Screen.width, ysize*Screen.width);  
	}
	
	/// <summary>
	/// Unlike ScrRectCenter, the height here scales with Screen.height, so xsize and ysize are both
	/// plain screen fractions.
	/// </summary>
	public static Rect ScrRectCenter2(float x, float y, float xsize, float ysize) {  		
		return new Rect(x*Screen.width-xsize*Screen.width*0.5f, y*Screen.height-ysize*Screen.height*0.5f, xsize*Screen.width, ysize*Screen.height);  
	}
	
	/// <summary>
	/// Gives the same result as the four-argument ScrRect.
	/// </summary>
	public static Rect ScrRectBottom(float x, float y, float xsize, float ysize) {  		
		return new Rect(x*Screen.width, y*Screen.height, xsize*Screen.width, ysize*Screen.height);  
	}

	/// <summary>
	/// Creates a throwaway object that destroys itself once the clip has finished playing at the given
	/// pitch; clip must be non-null.
	/// </summary>
	public static AudioSource PlayAudioClip2D(AudioClip clip, float pitch, float volume) {
        GameObject go = new GameObject("Fast Audio 2D");
        AudioSource asource = (AudioSource) go.AddComponent(typeof(AudioSource));
        asource.pitch = pitch;
        asource.clip = clip;
        asource.volume = volume; 
        asource.Play();
        // Dividing by |pitch| matches the real playback time: a 2 s clip at pitch 2 is destroyed
        // after 1 s.
        Destroy(go, clip.length / Mathf.Abs(pitch));
        return asource;
    }
}
