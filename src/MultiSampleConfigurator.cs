using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Hooks device creation so the multisample type is chosen before the graphics device exists.
/// </summary>
public sealed class MultiSampleConfigurator
{
    public MultiSampleConfigurator(Game game)
    {
        // Any failure here, such as no graphics device manager service, is swallowed, and the
        // default presentation settings stay in effect.
        try
        {
            graphicsDeviceManager = (GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager));
            graphicsDeviceManager.PreparingDeviceSettings += OnPreparingDeviceSettings;
        }
        catch { }
    }

    private void OnPreparingDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
    {
        PresentationParameters presentationParameters = e.GraphicsDeviceInformation.PresentationParameters;
        GraphicsAdapter adapter = e.GraphicsDeviceInformation.Adapter;
        SurfaceFormat currentDisplayFormat = adapter.CurrentDisplayMode.Format;
        // The candidate list holds only None, so the chosen type is always None whenever the
        // adapter accepts it; extra entries would be tried in order and the first supported one
        // wins.
        foreach (MultiSampleType deviceType in new MultiSampleType[]
        {
            MultiSampleType.None
        })
        {
            int qualityLevels;
            if (adapter.CheckDeviceMultiSampleType(DeviceType.Hardware, currentDisplayFormat, false, deviceType, out qualityLevels))
            {
                // Quality is pinned to zero rather than taken from qualityLevels, which is always
                // a valid quality for any supported type.
                presentationParameters.MultiSampleQuality = 0;
                presentationParameters.MultiSampleType = deviceType;
                break;
            }
        }
    }

    private GraphicsDeviceManager graphicsDeviceManager;
}
