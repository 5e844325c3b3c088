/*
 * Converts between decimal values and sexagesimal text, as in 12.51 and "12:30:36", through static
 * methods only.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ALRINO.Scheduler
{
    public class Sexagesimal
    {
        private Sexagesimal()
        {
            // Prevent instantiation.
        }

        /// <summary>
        /// Reads up to three numeric groups and returns their value as whole, /60 and /3600 parts
        /// with the sign applied; for "-12:30:36" this is 12 + 0.5 + 0.01 = 12.51, returned as
        /// -12.51.
        /// </summary>
        public static Double Parse( String SexagesimalString )
        {
            // Normalize and clean up the string.

            String s = SexagesimalString.Trim();
            if ( s == "" )  // input string is blank
            {
                return 0.0; // no point wasting time.
            }

            Int32 Sign = 1;
            // Only a leading minus counts as a sign; a blank string, or one with no digits,
            // returns 0.0.
            if ( s[0] == '-' )
            {
                Sign = -1;
                s = s.Substring( 1 );
            }

            MatchCollection mc;
            // Any run of characters other than digits and dots separates the groups, so ":",
            // spaces and degree marks all work, and groups after the third are ignored.
            Regex rx = new Regex( "[0-9\\.]+" );
            mc = rx.Matches( s );
            if ( mc.Count == 0 )
            {
                return 0.0;
            }

            Double Value = Convert.ToDouble( mc[0].Value, CultureInfo.InvariantCulture );

            if ( mc.Count > 1 )
            {
                Value += Convert.ToDouble( mc[1].Value, CultureInfo.InvariantCulture ) / 60.0;

                if ( mc.Count > 2 )
                {
                    Value += Convert.ToDouble( mc[2].Value, CultureInfo.InvariantCulture ) / 3600.0;
                }
            }

            return Value * Sign;
        }

        /// <summary>
        /// Splits the magnitude into a whole part, minutes and seconds, formats the seconds with
        /// DecimalDigits decimals, then puts the sign in front.
        /// </summary>
        public static String Format( Double Value, String Delimiter1, String Delimiter2, String Delimiter3, Int32 DecimalDigits )
        {
            Int32 Sign = 1;
            if ( Value < 0 )
            {
                Sign = -1;
                Value = -Value;
            }

            Int32 V1 = (Int32)( Math.Floor( Value ) );

            Double DecimalPart = ( Value - V1 ) * 60.0;
            Int32 V2 = (Int32)( Math.Floor( DecimalPart ) );

            Double Decimals = ( DecimalPart - V2 ) * 60.0;

            String Format = "00";
            if ( DecimalDigits > 0 )
            {
                Format += '.';
                for ( Int32 i = 0; i < DecimalDigits; i++ )
                {
                    Format += '0';
                }
            }

            String V3 = Decimals.ToString( Format, CultureInfo.InvariantCulture );
            // If rounding the seconds gives "60", they become 0 and carry into the minutes, which
            // can carry into the whole part; 1.9999999 with no decimals becomes "02:00:00", not
            // "01:59:60".
            if ( V3.Substring( 0, 2 ) == "60" )
            {
                Decimals = 0.0;
                V3 = Decimals.ToString( Format, CultureInfo.InvariantCulture );

                V2++;
                if ( V2 == 60 )
                {
                    V2 = 0;
                    V1++;
                }
            }

            // The whole part is padded to at least two digits, so 5 gives "05" while 123 stays
            // "123".
            String Ss = V1.ToString( "00" );
            if ( Sign < 0 )
            {
                Ss = "-" + Ss;
            }

            return Ss + Delimiter1 + V2.ToString( "00" ) + Delimiter2 + V3 + Delimiter3;
        }

        public static String FormatHMS( Double Value, Int32 DecimalDigits )
        {
            return Format( Value, ":", ":", "", DecimalDigits );
        }

        public static String FormatHMS( Double Value )
        {
            return Format( Value, ":", ":", "", 0 );
        }

        public static String FormatDMS( Double Value, Int32 DecimalDigits )
        {
            // The DMS form ends each part with its mark and a space, including after the seconds,
            // while the HMS form uses colons and adds nothing at the end.
            return Format( Value, "° ", "' ", "\" ", DecimalDigits );
        }

        public static String FormatDMS( Double Value )
        {
            return Format( Value, "° ", "' ", "\" ", 0 );
        }
    }
}
