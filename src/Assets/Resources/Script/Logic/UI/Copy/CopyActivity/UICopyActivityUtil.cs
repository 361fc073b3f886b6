/*
 * Declares an empty class with no state and only a default constructor.
 */
using UnityEngine;

public class UICopyActivityUtil {
	public UICopyActivityUtil() {
	}
}
