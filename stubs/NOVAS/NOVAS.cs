// Stand-in for the NOVAS astrometry library (a COM library that no registry serves), with only
// the members the VOEvent Receiver calls (MainForm.GetTargetCoordinates). Positions are the unit
// vectors of the given RA/Dec: no precession, nutation, aberration or parallax is applied, so a
// topocentric place comes back unchanged as its J2000 place.
using System;

namespace NOVAS
{
    public interface site
    {
        double Latitude { get; set; }
        double Longitude { get; set; }
        double Height { get; set; }
    }

    public class siteClass : site
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Height { get; set; }
    }

    public class PositionVector
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }

        // Hours, 0 to 24
        public double RightAscension
        {
            get
            {
                double ra = Math.Atan2(y, x) * 12.0 / Math.PI;
                return (ra < 0) ? ra + 24.0 : ra;
            }
        }

        // Degrees
        public double Declination
        {
            get { return Math.Atan2(z, Math.Sqrt(x * x + y * y)) * 180.0 / Math.PI; }
        }

        internal static PositionVector FromRaDec(double raHours, double decDeg)
        {
            double a = raHours * Math.PI / 12.0;
            double d = decDeg * Math.PI / 180.0;
            PositionVector v = new PositionVector();
            v.x = Math.Cos(a) * Math.Cos(d);
            v.y = Math.Sin(a) * Math.Cos(d);
            v.z = Math.Sin(d);
            return v;
        }
    }

    public interface star
    {
        double RightAscension { get; set; }
        double Declination { get; set; }
        PositionVector GetAstrometricPosition(double tjd);
        PositionVector GetTopocentricPosition(double tjd, site observer, bool refract);
    }

    public class starClass : star
    {
        public double RightAscension { get; set; }
        public double Declination { get; set; }

        public PositionVector GetAstrometricPosition(double tjd)
        {
            return PositionVector.FromRaDec(RightAscension, Declination);
        }

        public PositionVector GetTopocentricPosition(double tjd, site observer, bool refract)
        {
            return PositionVector.FromRaDec(RightAscension, Declination);
        }
    }
}
