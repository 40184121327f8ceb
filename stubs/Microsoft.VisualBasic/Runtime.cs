// Stand-in for the Visual Basic runtime (Microsoft.VisualBasic.dll), holding only the members
// that ThumbnailGenerator calls. Debian's Mono ships no such runtime, and NuGet's Microsoft.VisualBasic
// resolves to the framework's own for net48, while its netstandard build lacks Interaction and Information.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public sealed class Interaction
    {
        // Shows the prompt in a message box and waits for OK.
        public static void MsgBox(object Prompt)
        {
            MessageBox.Show(Convert.ToString(Prompt));
        }
    }

    public sealed class Information
    {
        // Whether the text reads as a number.
        public static bool IsNumeric(object Expression)
        {
            double number;
            return double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.CurrentCulture, out number);
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    public sealed class Conversions
    {
        // Numeric text to an int, rounding halves to even as Visual Basic does.
        public static int ToInteger(string Value)
        {
            return checked((int)Math.Round(double.Parse(Value, NumberStyles.Any, CultureInfo.CurrentCulture)));
        }
    }

    public sealed class Operators
    {
        // Compares two strings (Nothing as empty): as text, culture-aware and ignoring case, or as binary, ordinal.
        public static int CompareString(string Left, string Right, bool TextCompare)
        {
            if (TextCompare)
                return CultureInfo.CurrentCulture.CompareInfo.Compare(Left ?? "", Right ?? "", CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth);
            return Math.Sign(string.CompareOrdinal(Left ?? "", Right ?? ""));
        }
    }
}
