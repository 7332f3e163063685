// Stand-in for XNA 3.1 (Microsoft.Xna.Framework): GameComponent, DrawableGameComponent, GameComponentCollection.
// The Game updates enabled components in UpdateOrder and draws visible drawable ones in DrawOrder;
// a component added after the Game has initialized is initialized at once. DrawableGameComponent's
// Initialize calls LoadContent; UnloadContent is called when the Game's loop ends.
using System;
using System.Collections.ObjectModel;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public class GameComponent
    {
        public GameComponent(Game game)
        {
            Game = game;
            Enabled = true;
        }

        public Game Game { get; private set; }
        public bool Enabled { get; set; }
        public int UpdateOrder { get; set; }

        public virtual void Initialize()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }
    }

    public class DrawableGameComponent : GameComponent
    {
        public DrawableGameComponent(Game game)
            : base(game)
        {
            Visible = true;
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return Game.GraphicsDevice; }
        }

        public bool Visible { get; set; }
        public int DrawOrder { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        internal void UnloadContentInternal()
        {
            UnloadContent();
        }

        public virtual void Draw(GameTime gameTime)
        {
        }
    }

    public sealed class GameComponentCollection : Collection<GameComponent>
    {
        internal Action<GameComponent> Added;

        protected override void InsertItem(int index, GameComponent item)
        {
            base.InsertItem(index, item);
            if (Added != null)
            {
                Added(item);
            }
        }
    }
}
