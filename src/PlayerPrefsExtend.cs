using System;
using UnityEngine;

public static class PlayerPrefsExtend
{
	/// <summary>
	/// Saves each public field under "name.field": String, Int32/Int64 (as int) and Single. The
	/// case names "Int" and "uInt" never equal a CLR type name.
	/// </summary>
	public static void Save(string name,object o)
	{
		var t = o.GetType();
		var fis = t.GetFields();
		
		foreach(var f in fis)
		{
			string key = name + "." + f.Name;
			switch(f.FieldType.Name)
			{
			case "String":
				CryptoPrefs.SetString(key,Convert.ToString(f.GetValue(o)));
				break;
			case "Int32":
			case "Int64":
			case "Int":
			case "uInt":
				CryptoPrefs.SetInt(key,Convert.ToInt32(f.GetValue(o)));
				break;
			case "Single":
				CryptoPrefs.SetFloat(key,(float)f.GetValue(o));
				break;
			default:
				break;
			}
		}
		
	}
	
	/// <summary>
	/// Reads fields back with the same keys; a missing string becomes String.Empty.
	/// </summary>
	public static T GetValue<T>(string name) where T:new()
	{
		T t = new T();
		var type = t.GetType();
		var fis = type.GetFields();
		
		foreach(var fi in fis)
		{
			string key = name + "." + fi.Name;
			switch(fi.FieldType.Name)
			{
				case "String":
					fi.SetValue(t,CryptoPrefs.GetString(key,String.Empty));
				break;
				case "Int32":
				case "Int64":
				case "Int":
				case "uInt":
					fi.SetValue(t,Convert.ChangeType(CryptoPrefs.GetInt(key),fi.FieldType));
				break;
				case "Single":
					fi.SetValue(t,CryptoPrefs.GetFloat(key));
				break;
			default:
				break;
			}
		}
		return t;
		
	}
}
