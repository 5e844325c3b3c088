// Stand-in for the plate-solving library's Plate object (outside code that can't be had), with
// only the members the Alerter reads. AttachNoImage reads the header cards of a FITS file; the
// values come from the standard keywords (CRVAL1/CRVAL2/CTYPE1, CROTA2 or the CD matrix,
// XBINNING, DATE-OBS/TIME-OBS, EXPTIME/EXPOSURE, FILTER, AIRMASS). RightAscension, Declination
// and PositionAngle throw when the header holds no plate solution (no WCS).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PinPoint
{
    public class Plate
    {
        private Dictionary<string, string> c_Cards = null;

        public void AttachNoImage(string fitsPath)
        {
            Dictionary<string, string> cards = new Dictionary<string, string>();
            using (FileStream fs = File.OpenRead(fitsPath))
            {
                byte[] card = new byte[80];
                while (true)
                {
                    if (fs.Read(card, 0, 80) != 80)
                        throw new InvalidDataException("No END card in FITS header of " + fitsPath);
                    string text = Encoding.ASCII.GetString(card);
                    string key = text.Substring(0, 8).Trim();
                    if (key == "END")
                        break;
                    if (text.Substring(8, 2) != "= ")
                        continue;
                    string value = text.Substring(10).Trim();
                    if (value.StartsWith("'"))
                    {
                        int end = value.IndexOf('\'', 1);
                        value = (end < 0) ? value.Substring(1) : value.Substring(1, end - 1);
                        value = value.TrimEnd();
                    }
                    else
                    {
                        int slash = value.IndexOf('/');
                        if (slash >= 0)
                            value = value.Substring(0, slash).Trim();
                    }
                    cards[key] = value;
                }
            }
            if (!cards.ContainsKey("SIMPLE"))
                throw new InvalidDataException(fitsPath + " is not a FITS file");
            c_Cards = cards;
        }

        public void DetachFITS()
        {
            c_Cards = null;
        }

        private string Card(string key)
        {
            if (c_Cards == null)
                throw new InvalidOperationException("No FITS file attached");
            string value;
            if (!c_Cards.TryGetValue(key, out value))
                throw new KeyNotFoundException("No " + key + " in FITS header");
            return value;
        }

        private double Number(string key)
        {
            return double.Parse(Card(key).Replace('D', 'E'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private bool HasCard(string key)
        {
            return c_Cards != null && c_Cards.ContainsKey(key);
        }

        private void RequireSolution()
        {
            if (!HasCard("CTYPE1") || !HasCard("CRVAL1") || !HasCard("CRVAL2") || !(HasCard("CD1_1") || HasCard("CDELT1")))
                throw new InvalidOperationException("The image has no plate solution");
        }

        // Hours
        public double RightAscension
        {
            // This stub gives the WCS reference point: CRVAL1, stored in degrees and divided by 15
            // to give hours. That point lies at pixel CRPIX1/CRPIX2, so it is the middle of the
            // image only when those cards mark the middle, whereas PinPoint gives the center of
            // the plate.
            get { RequireSolution(); return Number("CRVAL1") / 15.0; }
        }

        // Degrees
        public double Declination
        {
            // As with RightAscension, this stub gives CRVAL2 at the reference pixel, not the plate
            // center that PinPoint reports.
            get { RequireSolution(); return Number("CRVAL2"); }
        }

        // Degrees east of north
        public double PositionAngle
        {
            get
            {
                RequireSolution();
                if (HasCard("CROTA2"))
                    return Number("CROTA2");
                if (HasCard("CD1_2") && HasCard("CD2_2"))
                    return Math.Atan2(-Number("CD1_2"), Number("CD2_2")) * 180.0 / Math.PI;
                return 0.0;
            }
        }

        public int BinningHoriz
        {
            get { return HasCard("XBINNING") ? (int)Number("XBINNING") : 1; }
        }

        public DateTime ExposureStartTime
        {
            get
            {
                string date = Card("DATE-OBS");
                if (!date.Contains("T") && HasCard("TIME-OBS"))
                    date += "T" + Card("TIME-OBS");
                return DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            }
        }

        // Seconds
        public double ExposureInterval
        {
            get { return HasCard("EXPTIME") ? Number("EXPTIME") : Number("EXPOSURE"); }
        }

        public string FilterName
        {
            get { return HasCard("FILTER") ? Card("FILTER") : ""; }
        }

        public double Airmass
        {
            get { return Number("AIRMASS"); }
        }
    }
}
