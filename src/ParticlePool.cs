using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
/// <summary>
/// Allocates every object up front, so no slot is ever null: 4096 sprites, 1024 particles, 70
/// segments and 100 markers. The count fields start at zero; MarkerCount keeps the int default.
/// </summary>
public sealed class ParticlePool
{
    public int SpriteCount;
    public int ParticleCount;
    public int SegmentCount;
    public int MarkerCount;
    public Sprite[] Sprites;
    public Particle[] Particles;
    public Segment[] Segments;
    public Marker[] Markers;
    public ParticlePool()
    {
        this.Sprites = new Sprite[0x1000];
        int index = 0;
        while (index < 0x1000)
        {
            this.Sprites[index] = new Sprite();
            index++;
        }
        this.SpriteCount = 0;
        this.ParticleCount = 0;
        this.SegmentCount = 0;
        this.Particles = new Particle[0x400];
        index = 0;
        while (index < 0x400)
        {
            this.Particles[index] = new Particle();
            index++;
        }
        this.Segments = new Segment[70];
        index = 0;
        while (index < 70)
        {
            this.Segments[index] = new Segment();
            index++;
        }
        this.Markers = new Marker[100];
        index = 0;
        while (index < 100)
        {
            this.Markers[index] = new Marker();
            index++;
        }
    }
}
