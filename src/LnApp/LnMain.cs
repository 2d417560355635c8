namespace LnApp
{
    public static class LnMain
    {
        /// <summary>
        /// Host of the current connection: a USB device path such as \\.\X, or a TCP address.
        /// Set by the program that connects.
        /// </summary>
        public static string HostString = "";
    }
}
