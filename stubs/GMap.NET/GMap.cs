// Stand-in for GMap.NET's core types, written from the FP-34 reader's calls. There is no tile
// server here, so the access mode and the provider are only stored.
using System.Net;

namespace GMap.NET
{
    public enum AccessMode { ServerAndCache, ServerOnly, CacheOnly }

    public enum MouseWheelZoomType { MousePositionAndCenter, MousePositionWithoutCenter, ViewCenter }

    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; }
        public double Lng { get; }
    }

    public class GMaps
    {
        public static readonly GMaps Instance = new GMaps();

        public AccessMode Mode { get; set; }
    }
}

namespace GMap.NET.MapProviders
{
    public class GMapProvider
    {
        public static IWebProxy WebProxy;
    }

    public static class GMapProviders
    {
        public static readonly GMapProvider GoogleMap = new GMapProvider();
    }
}
