// Stand-in for XNA 3.1 (Microsoft.Xna.Framework): Game, GameTime, GameServiceContainer, GameWindow, PlayerIndex.
// Run() creates the device through the registered IGraphicsDeviceManager, calls Initialize (which
// initializes the components, then LoadContent), then loops Update / BeginDraw-Draw-EndDraw at a
// fixed step (TargetElapsedTime, sleeping to keep it) until Exit(), then UnloadContent and Exiting.
// No real window is opened: Window.Handle is IntPtr.Zero.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public enum PlayerIndex
    {
        One,
        Two,
        Three,
        Four
    }

    public class GameTime
    {
        public GameTime()
        {
        }

        internal GameTime(TimeSpan elapsedGameTime)
        {
            ElapsedGameTime = elapsedGameTime;
        }

        public TimeSpan ElapsedGameTime { get; internal set; }
    }

    public class GameServiceContainer : IServiceProvider
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void AddService(Type type, object provider)
        {
            services.Add(type, provider);
        }

        public object GetService(Type serviceType)
        {
            object provider;
            services.TryGetValue(serviceType, out provider);
            return provider;
        }
    }

    public class GameWindow
    {
        public IntPtr Handle
        {
            get { return IntPtr.Zero; }
        }
    }

    public class Game : IDisposable
    {
        private bool initialized;
        private volatile bool exitRequested;

        public Game()
        {
            Services = new GameServiceContainer();
            Components = new GameComponentCollection();
            Components.Added = OnComponentAdded;
            Window = new GameWindow();
            Content = new ContentManager(Services);
            IsFixedTimeStep = true;
            TargetElapsedTime = TimeSpan.FromTicks(166667);
        }

        public GameServiceContainer Services { get; private set; }
        public GameComponentCollection Components { get; private set; }
        public GameWindow Window { get; private set; }
        public ContentManager Content { get; set; }
        public bool IsMouseVisible { get; set; }
        public bool IsFixedTimeStep { get; set; }
        public TimeSpan TargetElapsedTime { get; set; }

        public GraphicsDevice GraphicsDevice
        {
            get
            {
                IGraphicsDeviceService service = Services.GetService(typeof(IGraphicsDeviceService)) as IGraphicsDeviceService;
                return service == null ? null : service.GraphicsDevice;
            }
        }

        public event EventHandler Exiting;

        public void Run()
        {
            IGraphicsDeviceManager deviceManager = Services.GetService(typeof(IGraphicsDeviceManager)) as IGraphicsDeviceManager;
            if (deviceManager != null)
            {
                deviceManager.CreateDevice();
            }
            Initialize();
            initialized = true;

            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan lastRealTime = TimeSpan.Zero;
            TimeSpan nextFrame = TimeSpan.Zero;
            while (!exitRequested)
            {
                if (IsFixedTimeStep)
                {
                    TimeSpan wait = nextFrame - clock.Elapsed;
                    if (wait > TimeSpan.Zero)
                    {
                        Thread.Sleep(wait);
                    }
                }
                TimeSpan realTime = clock.Elapsed;
                // The real XNA Game runs extra Updates without Draw to catch up and sets
                // IsRunningSlowly; this stub drops the late time and sets no such flag.
                if (realTime - nextFrame > TargetElapsedTime)
                {
                    // Too far behind: the step starts over from now instead of catching up.
                    nextFrame = realTime;
                }
                nextFrame += TargetElapsedTime;
                TimeSpan elapsedGameTime = IsFixedTimeStep ? TargetElapsedTime : realTime - lastRealTime;
                GameTime gameTime = new GameTime(elapsedGameTime);
                lastRealTime = realTime;

                Update(gameTime);
                if (exitRequested)
                {
                    break;
                }
                if (BeginDraw())
                {
                    Draw(gameTime);
                    EndDraw();
                }
            }

            UnloadContent();
            foreach (GameComponent component in Components)
            {
                DrawableGameComponent drawable = component as DrawableGameComponent;
                if (drawable != null)
                {
                    drawable.UnloadContentInternal();
                }
            }
            if (Exiting != null)
            {
                Exiting(this, EventArgs.Empty);
            }
        }

        public void Exit()
        {
            exitRequested = true;
        }

        protected virtual void Initialize()
        {
            // By index: a component added while another initializes is appended and taken too.
            for (int i = 0; i < Components.Count; i++)
            {
                Components[i].Initialize();
            }
            initialized = true;
            LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        protected virtual void Update(GameTime gameTime)
        {
            List<GameComponent> updateables = new List<GameComponent>();
            foreach (GameComponent component in Components)
            {
                if (component.Enabled)
                {
                    updateables.Add(component);
                }
            }
            StableSort(updateables, (a, b) => a.UpdateOrder.CompareTo(b.UpdateOrder));
            foreach (GameComponent component in updateables)
            {
                component.Update(gameTime);
            }
        }

        protected virtual bool BeginDraw()
        {
            IGraphicsDeviceManager deviceManager = Services.GetService(typeof(IGraphicsDeviceManager)) as IGraphicsDeviceManager;
            return deviceManager == null || deviceManager.BeginDraw();
        }

        protected virtual void Draw(GameTime gameTime)
        {
            List<DrawableGameComponent> drawables = new List<DrawableGameComponent>();
            foreach (GameComponent component in Components)
            {
                DrawableGameComponent drawable = component as DrawableGameComponent;
                if (drawable != null && drawable.Visible)
                {
                    drawables.Add(drawable);
                }
            }
            StableSort(drawables, (a, b) => a.DrawOrder.CompareTo(b.DrawOrder));
            foreach (DrawableGameComponent drawable in drawables)
            {
                drawable.Draw(gameTime);
            }
        }

        protected virtual void EndDraw()
        {
            IGraphicsDeviceManager deviceManager = Services.GetService(typeof(IGraphicsDeviceManager)) as IGraphicsDeviceManager;
            if (deviceManager != null)
            {
                deviceManager.EndDraw();
            }
        }

        /// <summary>
        /// This stub disposes nothing, while XNA's Game.Dispose also disposes its components that
        /// are disposable.
        /// </summary>
        public void Dispose()
        {
        }

        private void OnComponentAdded(GameComponent component)
        {
            if (initialized)
            {
                component.Initialize();
            }
        }

        // List.Sort is not stable; equal orders keep the order the components were added in.
        private static void StableSort<T>(List<T> items, Comparison<T> comparison)
        {
            for (int i = 1; i < items.Count; i++)
            {
                T item = items[i];
                int j = i - 1;
                while (j >= 0 && comparison(items[j], item) > 0)
                {
                    items[j + 1] = items[j];
                    j--;
                }
                items[j + 1] = item;
            }
        }
    }
}
