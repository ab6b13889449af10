using System.Globalization;

namespace devpotLib
{
    public class UtilString
    {
        public static string CommaFormat(string number)
        {
            return long.Parse(number).ToString("#,##0", CultureInfo.InvariantCulture);
        }
    }
}
