/*
 * Serializable connection settings that choose a connection type and carry the TCP and secure-USB
 * settings, defaulting to USB with the monitor on.
 */
using System;

namespace AppLib.Connect
{
	[Serializable]
	public class Connect
	{
		public ConnectType Type;
		public bool ActivateMonitor;
		public ConnectTcp Tcp;
		public ConnectSecureUsb SecureUsb;

		public Connect()
		{
			Type = ConnectType.Usb;
			ActivateMonitor = true;
			Tcp = new ConnectTcp();
			SecureUsb = new ConnectSecureUsb();
		}
	}
}
