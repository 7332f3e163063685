/*
 * A game component that registers itself as a game service and holds shared debug drawing
 * resources: its own ContentManager rooted at "Content", a SpriteBatch, the "Debug" sprite font
 * and a 1x1 white texture. It starts disabled and hidden, so XNA neither updates nor draws it
 * until Enabled or Visible is set, and the resources are null until LoadContent has run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace DebugSample
{
    public class DebugManager : DrawableGameComponent
    {
        ContentManager content;
        SpriteBatch spriteBatch;
        Texture2D white;
        SpriteFont debugFont;

        public ContentManager Content
        {
            get { return content; }
            private set { content = value; }
        }

        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
            private set { spriteBatch = value; }
        }

        public Texture2D WhiteTexture
        {
            get { return white; }
            private set { white = value; }
        }

        public SpriteFont DebugFont
        {
            get { return debugFont; }
            private set { debugFont = value; }
        }

        public DebugManager(Game game)
            : base(game)
        {
            // Registering by type lets other code fetch this instance through Game.Services;
            // AddService throws if a DebugManager is already registered, so only one can be
            // constructed per game.
            game.Services.AddService(typeof(DebugManager), this);
            Content = new ContentManager(game.Services);
            Content.RootDirectory = "Content";
            Enabled = false;
            Visible = false;
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            DebugFont = Content.Load<SpriteFont>("Debug");

            // SpriteBatch can stretch and tint a single white texel to draw filled rectangles of
            // any colour.
            WhiteTexture = new Texture2D(GraphicsDevice, 1, 1);
            Color[] data = new Color[] { Color.White };
            WhiteTexture.SetData(data);

            base.LoadContent();
        }
    }
}
