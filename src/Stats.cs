/*
 * Shows the frame rate, frame time and Android display metrics on screen, in edit mode too. Each
 * Update counts a frame. Once more than updateInterval real seconds pass, it recomputes the
 * average fps and ms per frame and resets the count.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Stats : MonoBehaviour {
	public bool showStats = true;
	public float updateInterval = 0.5f;
	public Color guiColor;
	
	double lastInterval;
	int frames = 0;
	float fps;
	float ms;

	// Use this for initialization
	void  Start (){
		// Real time ignores timeScale, so pausing does not stop the measurement.
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;

		AndroidMetrics.DisplayAndroidMetrics();
	}
	
	// Update is called once per frame
	void  Update (){
		UpdateFps();
	}
	
	void OnGUI(){
		GUI.color = guiColor;
		if(showStats){
			GUI.Label(new Rect(10,35,200,30),"FPS: " + fps.ToString("f0") + " MS: " + ms.ToString("f0"));
			GUI.Label(new Rect(10,55,200,30),"Density: " + AndroidMetrics.Density);
			GUI.Label(new Rect(10,75,200,30),"Density DPI: " + AndroidMetrics.DensityDPI);
			GUI.Label(new Rect(10,95,200,30),"Width Pixels: " + AndroidMetrics.WidthPixels);
			GUI.Label(new Rect(10,115,200,30),"Height Pixels: " + AndroidMetrics.HeightPixels);
			GUI.Label(new Rect(10,135,200,30),"Scaled Density: " + AndroidMetrics.ScaledDensity);
			GUI.Label(new Rect(10,155,200,30),"XDPI: " + AndroidMetrics.XDPI);
			GUI.Label(new Rect(10,175,200,30),"YDPI: " + AndroidMetrics.YDPI);
		}
	}
	
	void UpdateFps() {
		// Measure average framerate
		frames++;
		double timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval) {
			// For example, 30 frames over 0.6 s give fps 50 and ms 20.
			fps = (float)(frames / (timeNow - lastInterval));
			// The floor keeps ms finite when fps is 0.
			ms = 1000.0f / Mathf.Max(fps, 0.00001f);
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
