/*
 * Serializable secure-USB login settings: a user name, a password and whether the password is
 * stored, with preset credentials.
 */
using System;

namespace AppLib.Connect
{
	[Serializable]
	public class ConnectSecureUsb
	{
        public string Username { get; set; }
        public string Password { get; set; }
		public bool IsSavePassword { get; set; }

		public ConnectSecureUsb()
		{
			Username = "Admin";
			Password = "2n";
		}
	}
}
