/*
 * Fetches an XML catalogue from XML_link and finds the share unit whose name attribute equals the
 * placement passed to load_file. It then downloads that unit's image bytes into the sibling
 * share_script and hands it the title, text and link. download runs as a coroutine in two modes:
 * XML mode parses the text and calls read_xml, and byte mode stores the bytes and calls
 * assign_data, which starts the sharing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class share_data_link : MonoBehaviour
{
	public  string XML_link;
	public string ad_name;
	public XmlDocument Game_Data;

	private string post_title;
	private string icon_link;
	private string outgoing_link;
	private  string text_to_share;

	// Use this for initialization
	void Start()
	{
		
		
	}

	public void load_file(string placement)
	{
		ad_name = placement;
		this.StartCoroutine(download(XML_link,true));
	}



	
	
	IEnumerator download(string url,bool loading_xml)
	{
		if(loading_xml)
		{WWW twww = new WWW(url);
			yield return twww;

			string xml = twww.data;
			
			// Parse the xml file 
			XmlDocument xmlDoc = new XmlDocument();
			// A null XmlResolver keeps the parser from fetching external resources that the
			// document references.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(xml);
			
			Game_Data = xmlDoc;

			twww.Dispose();
			twww = null;
			read_xml();}
		else
		{WWW www = new WWW(url);yield return www;
			GetComponent<share_script>().dataToSave = www.bytes;
			www.Dispose();
			www = null;
			assign_data();
		}
	
	}

    void read_xml()
	{
		XmlNodeList pub_nodes = Game_Data.GetElementsByTagName("ShareUnit");
		
		foreach(XmlNode adunits in pub_nodes)
			{
			foreach(XmlNode childnode in adunits)
			{

				get_unit(childnode);
			}
		}

		
	}

	void get_unit(XmlNode node)
	{
		// This runs for every child of every ShareUnit element. The image download starts only for
		// a matching name, after all four fields have been read, so icon_link is already set.
		if(node.Attributes["name"].Value == ad_name)
		{
		XmlNodeList childnodes = node.ChildNodes;   
			
		foreach(XmlNode childnode in childnodes)
		{	Debug.Log(childnode.Name);
			if(childnode.Name == "POST_TITLE")
			{
				post_title = childnode.InnerText;
			}
			if(childnode.Name == "POST_TEXT")
			{
				text_to_share = childnode.InnerText;
			}
			if(childnode.Name == "IMG_PATH")
			{
				icon_link = childnode.InnerText;
			}
			if(childnode.Name == "POST_LINK")
			{
				outgoing_link = childnode.InnerText;
			}
		}
			this.StartCoroutine(download(icon_link,false));
			
			
			
		}
	}
	public void assign_data()
	{
		GetComponent<share_script>().subject = post_title;
		GetComponent<share_script>().txt_to_share = text_to_share;
		GetComponent<share_script>().link = outgoing_link;

		GetComponent<share_script>().loaded_text();
	}
	// Update is called once per frame
	void Update()
	{
	
	}
}
