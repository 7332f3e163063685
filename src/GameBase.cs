using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Base of the particle layers. The settings are taken once from ApplySettings; the particles sit
/// in a ring of MaxParticles vertices in the order they were added, so the oldest is always first
/// and Update retires from the front once a particle's age reaches Lifetime.
/// </summary>
public abstract class GameBase : DrawableGameComponent
{
    private ContentManager content;

    private EffectSettings settings = new EffectSettings();

    /// <summary>
    /// Normal holds the particle's velocity and TextureCoordinate the time it was added.
    /// </summary>
    private PositionNormalColorVertex[] particles;

    private int firstActiveParticle;

    private int activeParticleCount;

    private float currentTime;

    private Texture2D texture;

    private BasicEffect effect;

    private VertexDeclaration vertexDeclaration;

    private Matrix view = Matrix.Identity;

    private Matrix projection = Matrix.Identity;

    private static Random random = new Random();

    protected GameBase(Game game, ContentManager content)
        : base(game)
    {
        this.content = content;
    }

    /// <summary>
    /// Each layer fills the settings here; it is called once, before the content is loaded.
    /// </summary>
    protected abstract void ApplySettings(EffectSettings settings);

    public override void Initialize()
    {
        ApplySettings(settings);

        particles = new PositionNormalColorVertex[settings.MaxParticles];

        base.Initialize();
    }

    protected override void LoadContent()
    {
        // A layer that names no texture draws its particles untextured.
        if (settings.Name != null)
        {
            texture = content.Load<Texture2D>(settings.Name);
        }

        effect = new BasicEffect(GraphicsDevice, null);
        effect.VertexColorEnabled = true;
        effect.TextureEnabled = texture != null;
        effect.Texture = texture;

        vertexDeclaration = new VertexDeclaration(GraphicsDevice, PositionNormalColorVertex.VertexElements);
    }

    public void SetMatrices(Matrix view, Matrix projection)
    {
        this.view = view;
        this.projection = projection;
    }

    /// <summary>
    /// Adds one particle. The given velocity is scaled by StartScale and gets a random speed
    /// between MinSpeed and MaxSpeed in a random direction on the XZ plane. When the ring is full
    /// the new particle is dropped.
    /// </summary>
    public void AddParticle(Vector3 position, Vector3 velocity)
    {
        if (activeParticleCount == particles.Length)
        {
            return;
        }

        velocity *= settings.StartScale;

        float speed = MathHelper.Lerp(settings.MinSpeed, settings.MaxSpeed, (float)random.NextDouble());
        double angle = random.NextDouble() * Math.PI * 2;
        velocity.X += speed * (float)Math.Cos(angle);
        velocity.Z += speed * (float)Math.Sin(angle);

        int index = (firstActiveParticle + activeParticleCount) % particles.Length;
        particles[index].Position = position;
        particles[index].Normal = velocity;
        particles[index].Color = settings.StartColor;
        particles[index].TextureCoordinate = currentTime;
        activeParticleCount++;
    }

    /// <summary>
    /// Ages the particles: retires those whose age has reached Lifetime, then moves the rest by
    /// their velocity plus Offset and fades their colour from StartColor to EndColor.
    /// </summary>
    public override void Update(GameTime gameTime)
    {
        float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
        currentTime += elapsed;

        float lifetime = (float)settings.Lifetime.TotalSeconds;

        while (activeParticleCount > 0 && currentTime - particles[firstActiveParticle].TextureCoordinate >= lifetime)
        {
            firstActiveParticle = (firstActiveParticle + 1) % particles.Length;
            activeParticleCount--;
        }

        for (int i = 0; i < activeParticleCount; i++)
        {
            int index = (firstActiveParticle + i) % particles.Length;
            float age = (currentTime - particles[index].TextureCoordinate) / lifetime;

            particles[index].Position += (particles[index].Normal + settings.Offset) * elapsed;
            particles[index].Color = new Color(
                (byte)MathHelper.Lerp(settings.StartColor.R, settings.EndColor.R, age),
                (byte)MathHelper.Lerp(settings.StartColor.G, settings.EndColor.G, age),
                (byte)MathHelper.Lerp(settings.StartColor.B, settings.EndColor.B, age),
                (byte)MathHelper.Lerp(settings.StartColor.A, settings.EndColor.A, age));
        }

        base.Update(gameTime);
    }

    /// <summary>
    /// Draws the live particles as point sprites with the layer's blend pair. Depth writes and
    /// blending are put back afterwards, because later passes rely on them.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        if (activeParticleCount > 0)
        {
            GraphicsDevice device = GraphicsDevice;

            device.VertexDeclaration = vertexDeclaration;
            device.RenderState.PointSpriteEnable = true;
            device.RenderState.PointSize = settings.InitialWidth;
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.SourceBlend = settings.SourceBlend;
            device.RenderState.DestinationBlend = settings.DestinationBlend;
            device.RenderState.DepthBufferWriteEnable = false;

            effect.World = Matrix.Identity;
            effect.View = view;
            effect.Projection = projection;

            // The ring can wrap past its end, which takes a second draw from index 0.
            int firstCount = Math.Min(activeParticleCount, particles.Length - firstActiveParticle);

            effect.Begin();
            effect.CurrentTechnique.Passes[0].Begin();
            device.DrawUserPrimitives(PrimitiveType.PointList, particles, firstActiveParticle, firstCount);
            if (firstCount < activeParticleCount)
            {
                device.DrawUserPrimitives(PrimitiveType.PointList, particles, 0, activeParticleCount - firstCount);
            }
            effect.CurrentTechnique.Passes[0].End();
            effect.End();

            device.RenderState.PointSpriteEnable = false;
            device.RenderState.AlphaBlendEnable = false;
            device.RenderState.DepthBufferWriteEnable = true;
        }

        base.Draw(gameTime);
    }
}
