/*
 * A GPS position in degrees, in GeoJSON order: longitude, then latitude.
 */
public struct GPSCoords
{
    public double longitude;
    public double latitude;

    public GPSCoords(double pLongitude, double pLatitude)
    {
        longitude = pLongitude;
        latitude = pLatitude;
    }
}
