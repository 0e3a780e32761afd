/*
 * Encodes four directions so that each opposite pair sums to zero.
 */
using UnityEngine;

public enum DIRECTION{
	Right = -1,
	Left = 1,
	Up = 2,
	Down = -2,
}
