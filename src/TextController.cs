/*
 * Parses the XML text asset in Awake into three lookup tables in Res: items by id, need values by
 * state type, and experience by level. Each XML element becomes one entry, keyed by its numeric
 * attribute.
 */
using UnityEngine;
using System.Xml.Linq;
using System.Linq;

public class TextController : MonoBehaviour
{
	public TextAsset ConfigAsset;
	void Awake ()
	{
		ReadItem ();
	}

	void ReadItem ()
	{
		XElement doc = XElement.Parse (ConfigAsset.ToString ());//载入XML
		// If a section or attribute is missing, Element or Attribute returns null and the next
		// access throws. int.Parse also throws on non-numeric text, and either exception ends the
		// rest of the load.
		var items = doc.Element ("items").Elements ("item");//读取item节点
		//读取id、name属性
		foreach (var item in items.Select(element =>
		                                  new ItemInfo {
			Id = int.Parse (element.Attribute ("id").Value),
			Name = element.Attribute ("name").Value}))
		{
			Res.ItemInfos.Add (item.Id, item);//加入到物品列表Res.ItemInfos里
		}

		var states = doc.Element ("states").Elements ("state");
		foreach (var state in states.Select(element =>
		                                    new StateInfo {
			Type = int.Parse (element.Attribute ("type").Value),
			Play = int.Parse (element.Attribute ("play").Value),
			Eat = int.Parse (element.Attribute ("eat").Value),
			Bathe = int.Parse (element.Attribute ("bathe").Value),
			Shit = int.Parse (element.Attribute ("shit").Value),
			Sleep = int.Parse (element.Attribute ("sleep").Value),
		}))
		{
			// Each state row holds the five need values for its type, read from the play, eat,
			// bathe, shit and sleep attributes.
			Res.StateInfos.Add (state.Type, state);
		}

		var propertys = doc.Element ("propertys").Elements ("property");
		foreach (var property in propertys.Select(element =>
		                                          new PropertyInfo {
			Level = int.Parse (element.Attribute ("level").Value),
			Exp = int.Parse (element.Attribute ("exp").Value)}))		
		{
			Res.PropertyInfos.Add (property.Level, property);
		}
	}
	
	public void ShowTestConfig()
	{
		var iinfos = Res.ItemInfos;//读取所有物品
		var pinfos = Res.PropertyInfos;
		var sinfos = Res.StateInfos;
	}
	
}
