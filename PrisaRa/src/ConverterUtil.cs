/*
 * Converts a loosely typed parameter to an int, giving int.MinValue when it is null or not an int,
 * double or string.
 */
using Xamarin.Forms;

namespace PrisaRa
{
    public class ConverterUtil
    {
        public static int GetInt(object parameter)
        {
            var r = int.MinValue;

            if (parameter == null)
                return r;

            if (parameter is int)
                r = (int)(parameter);
            else if (parameter is double)
                r = (int)(double)(parameter);
            else if (parameter is string)
                r = int.Parse((string)(parameter));

            return r;
        }
    }
}
