/*
 * Names the two connection kinds; Usb is first, so default(ConnectType) is Usb.
 */
namespace AppLib.Connect
{
	public enum ConnectType
	{
		Usb,
		Tcp
	}
}
