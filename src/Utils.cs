using UnityEngine;

public class Utils {

	// x is given for a screen 800 pixels wide; it scales to the real screen width.
	public static float getX(float x) {
		return x * Screen.width / 800f;
	}
}
