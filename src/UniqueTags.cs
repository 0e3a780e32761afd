/*
 * Hands out increasing integers from 1001, one new value per call, shared by all callers.
 */
using UnityEngine;

public static class UniqueTags {

	private static int startIndex = 1001; 

	public static int GetNextUniqueIndex() {
		return startIndex++;
	}
}
