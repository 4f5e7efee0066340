/*
 * Plain data holder with one integer field for each of four clothing slots.
 */
using UnityEngine;

public class CurClothing {

	public int glass;
	public int trouser;
	public int brooch;
	public int sock;

}
