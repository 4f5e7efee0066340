using System;
using UnityEngine;

/// <summary>
/// Values are stored DES-encrypted, and the load methods decrypt them again.
/// </summary>
public class SaveLoad : MonoBehaviour {

	public void SaveString(string name,string content){
		PlayerPrefs.SetString (name, StringEncryption.EncryptDES (content));

	}
	public void SaveInt(string name,int content){
		PlayerPrefs.SetString (name, StringEncryption.EncryptDES(content.ToString()));
	}
	public string LoadString(string name){
		string s_con = StringEncryption.DecryptDES (PlayerPrefs.GetString (name));
		return s_con;
	}
	/// <summary>
	/// Convert.ToInt32 throws FormatException on non-numeric text; a missing key reads as an empty
	/// string, which also throws.
	/// </summary>
	public int LoadInt(string name){
		int s_con = Convert.ToInt32(StringEncryption.DecryptDES (PlayerPrefs.GetString (name)));
		return s_con;
	}
}
