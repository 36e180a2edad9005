/*
 * Holds one message for the notification center: the posting component, the message name, and an
 * optional payload that stays null unless supplied.
 */
using UnityEngine;

public class Notification
{
	public Component sender;
	public string name;
	public object data;
	
	public Notification(Component aSender, string aName)
	{
		sender = aSender;
		name = aName;
		data = null;
	}	
	public Notification(Component aSender, string aName, object aData)
	{
		sender = aSender;
		name = aName;
		data = aData;
	}	
}
