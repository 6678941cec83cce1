using UnityEngine;

/// <summary>
/// One device of a Facebook user, as the user's "devices" list gives it.
/// </summary>
public class FacebookDevice
{
	public string os;
	public string hardware;

	public FacebookDevice(string os, string hardware)
	{
		this.os = os;
		this.hardware = hardware;
	}
}
