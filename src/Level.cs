/*
 * Holds the shared speed that the hand and log movers copy.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public float speed = 5f;

}
