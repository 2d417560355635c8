using System;

namespace AppLib.Connect
{
	[Serializable]
	public class Connect
	{
		public ConnectType Type;
		public bool ActivateMonitor;

		/// <summary>
		/// Defaults to USB with the monitor enabled.
		/// </summary>
		public Connect()
		{
			Type = ConnectType.Usb;
			ActivateMonitor = true;
		}
	}
}
