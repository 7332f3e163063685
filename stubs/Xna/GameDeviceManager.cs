// Stand-in for XNA 3.1 (Microsoft.Xna.Framework): GraphicsDeviceManager, IGraphicsDeviceService,
// IGraphicsDeviceManager, PreparingDeviceSettingsEventArgs, GraphicsDeviceInformation.
// The manager registers itself as both services when built; when the game starts it fills a
// PresentationParameters with the preferred back buffer size, raises PreparingDeviceSettings with
// the default adapter, then creates the GraphicsDevice from those parameters. Full screen is only a
// remembered flag; the device is never lost, so DeviceResetting/DeviceReset are never raised.
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }
    }

    public interface IGraphicsDeviceManager
    {
        void CreateDevice();
        bool BeginDraw();
        void EndDraw();
    }

    public class GraphicsDeviceInformation
    {
        public GraphicsAdapter Adapter { get; set; }
        public PresentationParameters PresentationParameters { get; set; }
    }

    public class PreparingDeviceSettingsEventArgs : EventArgs
    {
        public PreparingDeviceSettingsEventArgs(GraphicsDeviceInformation graphicsDeviceInformation)
        {
            GraphicsDeviceInformation = graphicsDeviceInformation;
        }

        public GraphicsDeviceInformation GraphicsDeviceInformation { get; private set; }
    }

    public class GraphicsDeviceManager : IGraphicsDeviceService, IGraphicsDeviceManager
    {
        public GraphicsDeviceManager(Game game)
        {
            PreferredBackBufferWidth = 800;
            PreferredBackBufferHeight = 600;
            game.Services.AddService(typeof(IGraphicsDeviceManager), this);
            game.Services.AddService(typeof(IGraphicsDeviceService), this);
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int PreferredBackBufferWidth { get; set; }
        public int PreferredBackBufferHeight { get; set; }
        public bool IsFullScreen { get; set; }
        public ShaderProfile MinimumPixelShaderProfile { get; set; }
        public ShaderProfile MinimumVertexShaderProfile { get; set; }

        public event EventHandler<PreparingDeviceSettingsEventArgs> PreparingDeviceSettings;
#pragma warning disable 67 // never raised: the device is never lost
        public event EventHandler DeviceResetting;
        public event EventHandler DeviceReset;
#pragma warning restore 67

        /// <summary>
        /// Only flips the flag here, while XNA's ToggleFullScreen also switches the device between
        /// windowed and full-screen mode.
        /// </summary>
        public void ToggleFullScreen()
        {
            IsFullScreen = !IsFullScreen;
        }

        void IGraphicsDeviceManager.CreateDevice()
        {
            PresentationParameters presentationParameters = new PresentationParameters();
            presentationParameters.BackBufferWidth = PreferredBackBufferWidth;
            presentationParameters.BackBufferHeight = PreferredBackBufferHeight;
            GraphicsDeviceInformation information = new GraphicsDeviceInformation();
            information.Adapter = GraphicsAdapter.DefaultAdapter;
            information.PresentationParameters = presentationParameters;
            if (PreparingDeviceSettings != null)
            {
                PreparingDeviceSettings(this, new PreparingDeviceSettingsEventArgs(information));
            }
            // The device is built from whatever parameters the handlers left, without the check
            // against the minimum shader profiles that XNA makes before choosing a device.
            GraphicsDevice = new GraphicsDevice(information.PresentationParameters);
        }

        bool IGraphicsDeviceManager.BeginDraw()
        {
            return GraphicsDevice != null;
        }

        /// <summary>
        /// Does nothing here, while XNA's EndDraw presents the back buffer to the screen.
        /// </summary>
        void IGraphicsDeviceManager.EndDraw()
        {
        }
    }
}
