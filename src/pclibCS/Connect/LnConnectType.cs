/*
 * Names the two connection kinds; Tcp is first here, so default(LnConnectType) is Tcp, unlike
 * ConnectType.
 */
namespace pclibCS.Connect
{
    public enum LnConnectType
    {
        Tcp,
        Usb
    }
}
