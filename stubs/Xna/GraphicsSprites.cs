// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): SpriteBatch and SpriteFont. Takes the calls and draws
// nothing. A placeholder font measures every character as one fixed-size cell.
using System.Text;

namespace Microsoft.Xna.Framework.Graphics
{
    public class SpriteBatch
    {
        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public void Begin()
        {
        }

        public void Begin(SpriteBlendMode blendMode)
        {
        }

        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
        }

        public void End()
        {
        }

        /// <summary>
        /// No Begin check in this stub; XNA throws InvalidOperationException when Draw comes before
        /// Begin.
        /// </summary>
        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color)
        {
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, SpriteEffects effects, float layerDepth)
        {
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color)
        {
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
        }

        public void DrawString(SpriteFont spriteFont, StringBuilder text, Vector2 position, Color color)
        {
        }
    }

    public class SpriteFont
    {
        // Size of the cell every character takes in a placeholder font, in pixels.
        private const float CharacterWidth = 10f;
        private const float LineHeight = 20f;

        internal SpriteFont()
        {
        }

        // Width of the longest line times the cell width, and one cell height per line.
        public Vector2 MeasureString(string text)
        {
            int lines = 1;
            int longest = 0;
            int current = 0;
            // Any character is measured in this stub; a real font without a DefaultCharacter
            // throws ArgumentException for characters it lacks.
            foreach (char c in text)
            {
                if (c == '\n')
                {
                    lines++;
                    current = 0;
                }
                else if (c != '\r')
                {
                    current++;
                    if (current > longest)
                    {
                        longest = current;
                    }
                }
            }
            return new Vector2(longest * CharacterWidth, lines * LineHeight);
        }

        public Vector2 MeasureString(StringBuilder text)
        {
            return MeasureString(text.ToString());
        }
    }
}
