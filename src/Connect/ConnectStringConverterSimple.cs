/*
 * Single-value form of the status converter: turns a connected flag into ConnectedTo text with the
 * host from LnApp.LnMain.HostString, or into the Disconnected text.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SharedStrings;

namespace AppLib.Connect
{
    public class ConnectStringConverterSimple : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((value != DependencyProperty.UnsetValue) && ((bool)value))
            {
                string address = LnApp.LnMain.HostString;
                // The device-path prefix \\.\ is stripped, so \\.\COM3 shows as COM3, and any
                // other host is shown unchanged.
                if (address.StartsWith(@"\\.\"))
                {
                    address = address.Substring(4);
                }
                else
                {
                    address = LnApp.LnMain.HostString;
                }
                return string.Format(Resources.ConnectedTo, address);
            }
            else
                return Resources.Disconnected;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
