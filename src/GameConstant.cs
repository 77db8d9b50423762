/*
 * Static values shared across scenes; GamePlayScript zeroes counter at each level start.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {

	public static bool soomlaInit = false;
	public static int counter;
}
