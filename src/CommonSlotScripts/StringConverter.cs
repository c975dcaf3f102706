using UnityEngine;

public class StringConverter {
	// int to string
	public static string ToString(int i) {
		return i + "";
	}
	
	// long to string
	public static string ToString(long l) {
		return l + "";
	}
	
	// double to string
	public static string ToString(double d) {
		return d + "";
	}
	
	// float to string
	public static string ToString(float f) {
		return f + "";
	}
}
