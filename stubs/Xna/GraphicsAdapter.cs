// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): GraphicsAdapter and DisplayMode, one stand-in adapter
// showing a 32-bit colour mode and accepting every multisample type. Takes the calls and draws nothing.
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Graphics
{
    public sealed class GraphicsAdapter
    {
        private static readonly GraphicsAdapter defaultAdapter = new GraphicsAdapter();

        private GraphicsAdapter()
        {
        }

        public static GraphicsAdapter DefaultAdapter
        {
            get { return defaultAdapter; }
        }

        public static ReadOnlyCollection<GraphicsAdapter> Adapters
        {
            get { return new ReadOnlyCollection<GraphicsAdapter>(new[] { defaultAdapter }); }
        }

        public string Description
        {
            get { return "Stand-in graphics adapter"; }
        }

        public DisplayMode CurrentDisplayMode { get; } = new DisplayMode();

        public bool IsDefaultAdapter
        {
            get { return this == defaultAdapter; }
        }

        public bool IsWideScreen
        {
            get { return true; }
        }

        /// <summary>
        /// Always true with one quality level in this stub; XNA asks the driver and can return
        /// false.
        /// </summary>
        public bool CheckDeviceMultiSampleType(DeviceType deviceType, SurfaceFormat surfaceFormat, bool isFullScreen, MultiSampleType sampleType, out int qualityLevels)
        {
            qualityLevels = 1;
            return true;
        }
    }

    public class DisplayMode
    {
        internal DisplayMode()
        {
        }

        public SurfaceFormat Format
        {
            get { return SurfaceFormat.Color; }
        }

        public override string ToString()
        {
            return "{Format:" + Format + "}";
        }
    }
}
