/*
 * Plain data holder for a cat's id, experience and level.
 */
using UnityEngine;

public class CatData {

	public int catid;
	public int catexp;
	public int catlevel;
}
