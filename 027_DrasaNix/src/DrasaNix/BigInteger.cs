using System;

namespace DrasaNix
{
    /// <summary>
    /// A non-negative integer read from and written to digits of any radix from 2 to 36, as the
    /// RSA key conversion (Utility.GetBytes) needs.
    /// </summary>
    public class BigInteger
    {
        private const string Digits = "0123456789abcdefghijklmnopqrstuvwxyz";
        private readonly System.Numerics.BigInteger _value;

        public BigInteger(string value, int radix)
        {
            foreach (char c in value.ToLowerInvariant())
            {
                int digit = Digits.IndexOf(c);
                if (digit < 0 || digit >= radix)
                    throw new FormatException("Invalid digit '" + c + "' for radix " + radix);
                _value = _value * radix + digit;
            }
        }

        public string ToString(int radix)
        {
            if (_value.IsZero) return "0";
            var text = new System.Text.StringBuilder();
            for (var v = _value; !v.IsZero; v /= radix)
                text.Insert(0, Digits[(int)(v % radix)]);
            return text.ToString();
        }

        public override string ToString()
        {
            return ToString(10);
        }
    }
}
