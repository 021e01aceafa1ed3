using UnityEngine;

/// <summary>
/// The display's metrics in Android's terms, read from Screen. Android's base density is 160 dpi.
/// </summary>
public static class AndroidMetrics {
	public static float Density { get; private set; }
	public static int DensityDPI { get; private set; }
	public static int WidthPixels { get; private set; }
	public static int HeightPixels { get; private set; }
	public static float ScaledDensity { get; private set; }
	public static float XDPI { get; private set; }
	public static float YDPI { get; private set; }

	public static void DisplayAndroidMetrics(){
		DensityDPI = (int)Screen.dpi;
		Density = Screen.dpi / 160f;
		// Fonts are not scaled beyond the display's density.
		ScaledDensity = Density;
		WidthPixels = Screen.width;
		HeightPixels = Screen.height;
		XDPI = Screen.dpi;
		YDPI = Screen.dpi;

		Debug.Log("Density: " + Density + " Density DPI: " + DensityDPI + " Width Pixels: " + WidthPixels + " Height Pixels: " + HeightPixels
			+ " Scaled Density: " + ScaledDensity + " XDPI: " + XDPI + " YDPI: " + YDPI);
	}
}
