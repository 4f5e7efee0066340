/*
 * Plain data holder pairing a name with five integer need values.
 */
using UnityEngine;

public class Base {

	public string name;

	public int eat_value;
	public int play_value;
	public int sleep_value;
	public int bathe_value;
	public int shit_value;
}
