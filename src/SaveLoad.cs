using System;
using UnityEngine;

/// <summary>
/// Values are stored DES-encrypted, yet the load methods return the stored text as is.
/// </summary>
public class SaveLoad : MonoBehaviour {

	public void SaveString(string name,string content){
		PlayerPrefs.SetString (name, StringEncryption.EncryptDES (content));

	}
	public void SaveInt(string name,int content){
		PlayerPrefs.SetString (name, StringEncryption.EncryptDES(content.ToString()));
	}
	public string LoadString(string name){
		string s_con = PlayerPrefs.GetString (name);
		return s_con;
	}
	/// <summary>
	/// Convert.ToInt32 throws FormatException on any non-numeric stored text; a missing key returns
	/// an empty string, which also throws.
	/// </summary>
	public int LoadInt(string name){
		int s_con = Convert.ToInt32(PlayerPrefs.GetString (name));
		return s_con;
	}
}
