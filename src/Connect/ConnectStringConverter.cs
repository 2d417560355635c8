/*
 * Builds connection status text for a WPF multi-binding from a connected flag and an optional
 * label, and takes the host from LnApp.LnMain.HostString.
 */
using SharedStrings;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace AppLib.Connect
{
	public class ConnectStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string address;
            // values[0] is the connected flag, and an unset value counts as disconnected.
            if ((values[0] != DependencyProperty.UnsetValue) && ((bool)values[0]))
            {
                // A host beginning with the device-path prefix \\.\ loses those four characters,
                // so \\.\COM3 is shown as COM3.
                if (LnApp.LnMain.HostString.StartsWith(@"\\.\"))
                {
                    address = LnApp.LnMain.HostString.Substring(4);
                    return string.Format(Resources.ConnectedTo, address);
                }

                /* Tcp - lnapp_new-678*/
                else if (values[1] is string)
                {
                    address = LnApp.LnMain.HostString + " ( " + values[1].ToString() + " ) ";
                    return string.Format(Resources.ConnectedTo, address);
                }
                else
                {
                    address = LnApp.LnMain.HostString;
                    return string.Format(Resources.ConnectedTo, address);
                }
                
            }
            else
                return Resources.Disconnected;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
