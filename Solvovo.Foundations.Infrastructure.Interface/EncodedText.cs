using System;
using System.Text;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    internal static class EncodedText
    {
        internal static string Decode(string value)
        {
            byte[] bytes = Convert.FromBase64String(value);
            return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
        }
    }
}
