/*
 * A Fish subtype that declares no members of its own.
 */
using UnityEngine;

public class Additional : Fish {
	
}
