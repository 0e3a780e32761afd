/*
 * Names two triggers for degeneration: on use and on hit.
 */
using UnityEngine;

public enum DEGENERATETYPE
{
	DEGENERATEONUSE, DEGENERATEONHIT
}
