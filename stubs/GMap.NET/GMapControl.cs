// Stand-in for GMap.NET's Windows Forms map control, written from the FP-34 reader's calls. No
// tiles: the background is EmptyTileColor, and every marker of every overlay is drawn with its
// bitmap, the pin's bottom centre at its Web Mercator pixel for Zoom, Position at the centre.
// A left click on a marker raises Click first and then OnMarkerClick.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET.WindowsForms
{
    public enum HelperLineOptions { DontShowHelperLines, ShowAlways, ShowOnModifierKey }

    public enum ScaleModes { Integer, Fractional }

    public delegate void MarkerClick(GMapMarker item, MouseEventArgs e);

    public class GMapMarker
    {
        protected GMapMarker(PointLatLng pos)
        {
            Position = pos;
        }

        public PointLatLng Position { get; set; }
        public object Tag { get; set; }
        internal Bitmap Bitmap { get; set; }
    }

    public class GMapOverlay
    {
        internal GMapControl Control;

        /// <summary>
        /// The id is ignored in this stub, whereas GMap.NET's GMapOverlay keeps it as its Id.
        /// </summary>
        public GMapOverlay(string id)
        {
            Markers.CollectionChanged += (s, e) => Control?.Invalidate();
        }

        public ObservableCollection<GMapMarker> Markers { get; } = new ObservableCollection<GMapMarker>();
    }

    public class GMapControl : Control
    {
        private PointLatLng position;
        private double zoom;

        public GMapControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            Overlays.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (GMapOverlay overlay in e.NewItems) overlay.Control = this;
                Invalidate();
            };
        }

        public event MarkerClick OnMarkerClick;

        public ObservableCollection<GMapOverlay> Overlays { get; } = new ObservableCollection<GMapOverlay>();

        public PointLatLng Position
        {
            get { return position; }
            set { position = value; Invalidate(); }
        }

        public double Zoom
        {
            get { return zoom; }
            // Zoom is stored here without limits, whereas GMap.NET keeps it between MinZoom and
            // MaxZoom.
            set { zoom = value; Invalidate(); }
        }

        public bool MarkersEnabled { get; set; } = true;
        public Color EmptyTileColor { get; set; } = Color.Navy;
        public GMapProvider MapProvider { get; set; }
        /// <summary>
        /// These settings are only stored in this stub; in GMap.NET, Bearing rotates the map and
        /// GrayScaleMode and NegativeMode tint its tiles.
        /// </summary>
        public float Bearing { get; set; }
        public bool CanDragMap { get; set; }
        public MouseButtons DragButton { get; set; }
        public bool GrayScaleMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        public int LevelsKeepInMemmory { get; set; }
        public int MaxZoom { get; set; }
        public int MinZoom { get; set; }
        public bool MouseWheelZoomEnabled { get; set; }
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        public bool NegativeMode { get; set; }
        public bool PolygonsEnabled { get; set; }
        public int RetryLoadTile { get; set; }
        public bool RoutesEnabled { get; set; }
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        public bool ShowTileGridLines { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(EmptyTileColor);
            if (!MarkersEnabled) return;
            foreach (GMapOverlay overlay in Overlays)
                foreach (GMapMarker marker in overlay.Markers)
                    e.Graphics.DrawImage(marker.Bitmap, MarkerBounds(marker));
            base.OnPaint(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || !MarkersEnabled) return;
            // The topmost marker, drawn last, takes the click.
            for (int i = Overlays.Count - 1; i >= 0; i--)
                for (int j = Overlays[i].Markers.Count - 1; j >= 0; j--)
                    if (MarkerBounds(Overlays[i].Markers[j]).Contains(e.Location))
                    {
                        OnMarkerClick?.Invoke(Overlays[i].Markers[j], e);
                        return;
                    }
        }

        private Rectangle MarkerBounds(GMapMarker marker)
        {
            double centreX, centreY, x, y;
            ToPixel(position, out centreX, out centreY);
            ToPixel(marker.Position, out x, out y);
            int left = (int)Math.Round(x - centreX + Width / 2.0) - marker.Bitmap.Width / 2;
            int top = (int)Math.Round(y - centreY + Height / 2.0) - marker.Bitmap.Height;
            return new Rectangle(left, top, marker.Bitmap.Width, marker.Bitmap.Height);
        }

        // Web Mercator: the world is 256 * 2^Zoom pixels square.
        private void ToPixel(PointLatLng point, out double x, out double y)
        {
            double size = 256 * Math.Pow(2, zoom);
            double sin = Math.Sin(point.Lat * Math.PI / 180);
            x = (point.Lng + 180) / 360 * size;
            y = (0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI)) * size;
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    public class GMarkerGoogle : GMapMarker
    {
        public GMarkerGoogle(PointLatLng p, Bitmap bitmap) : base(p)
        {
            Bitmap = bitmap;
        }
    }
}
