/*
 * Holds one integer list per clothing slot; none is created here, so each stays null until
 * assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class OwenClothing {

	public List<int> glass;
	public List<int> trouser;
	public List<int> brooch;
	public List<int> sock;



}
