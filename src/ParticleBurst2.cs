/*
 * Simulates one falling particle with a trail. A constructor picks the start position, velocity,
 * per-call speed multiplier and kind (jikan 1 to 4), and UpdateAndCheckAlive steps the particle
 * each call, returning false when it should be removed. Kind 4 lives longer and, once low enough,
 * sprays particles into ShieldLayer and PlayerLayer and sets Scene.ShakeTicks; the other kinds
 * simply expire.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using _3DSTG;

public sealed class ParticleBurst2
{
    private GameBase bullet_models;
    private GameBase bullet_models_sete;
    private MotionStepper particles;

    private Vector3 position;
    private Vector3 speed;  // 拡散速度
    /// <summary>
    /// Multiplies every speed component once per update call, not per second. Values above 1
    /// accelerate the particle and values below 1 damp it.
    /// </summary>
    private float kakusan;
    private float counter;
    /// <summary>
    /// Records which constructor ran, and selects the kind-4 branches in UpdateAndCheckAlive.
    /// </summary>
    private int jikan;
    public ParticleBurst2(GameBase my, GameBase se, GameBase trail)
    {
        bullet_models = my;
        bullet_models_sete = se;
        position = new Vector3(0, 0, 0);
        // kakusan 1 keeps the random scatter speed below as it is; gravity then bends it.
        kakusan = 1f;
        jikan = 1;
        // For example, a NextFloat of 0.25 gives X = -20 and Y = (0.25 + 0.5) × 40 = 30.
        speed.X = (_3DSTG.MainGame.NextFloat() - 0.5f) * 80;
        speed.Y = (_3DSTG.MainGame.NextFloat() + 0.5f) * 40;
        speed.Z = (_3DSTG.MainGame.NextFloat() - 0.5f) * 80;
        particles = new MotionStepper(trail, 100, position);
    }

    public ParticleBurst2(GameBase my, GameBase se, GameBase trail, Vector3 new_p)
    {
        bullet_models = my;
        bullet_models_sete = se;
        position = new_p;
        speed.X = 30;
        speed.Y = 0;
        speed.Z = 0;
        kakusan = 1.03f;
        jikan = 2;
        particles = new MotionStepper(trail, 100, position);
    }

    public ParticleBurst2(GameBase my, GameBase se, GameBase trail, Vector3 new_p, int kind)
    {
        bullet_models = my;
        bullet_models_sete = se;
        position = new_p;
        speed.X = (_3DSTG.MainGame.NextFloat() - 0.5f) * 80;
        speed.Y = (_3DSTG.MainGame.NextFloat() - 0.1f) * 40;
        speed.Z = (_3DSTG.MainGame.NextFloat() - 0.5f) * 80 * 0.3f;
        kakusan = 0.99f;
        jikan = 3;
        particles = new MotionStepper(trail, 100, position);
    }
    public ParticleBurst2(GameBase my, GameBase se, GameBase trail, Vector3 new_p, int kind, int wh)
    {
        bullet_models = my;
        bullet_models_sete = se;
        position = new_p;
        // With NextFloat at 0.5, X = -320 and Y = (0.5 - 2) × 0.5 × 880 = -660, so the particle
        // heads down toward -X, and kakusan 1.005 makes it faster on each call.
        speed.X = ((_3DSTG.MainGame.NextFloat() - 0.5f) * 0.5f - 2) * 80 * 2;
        speed.Y = (_3DSTG.MainGame.NextFloat() - 2) * 0.5f * 40 * 22;
        speed.Z = (_3DSTG.MainGame.NextFloat() - 0.5f) * 80 * 2;
        kakusan = 1.005f;
        jikan = 4;
        particles = new MotionStepper(trail, 80, position);
    }

    /// <summary>
    /// One generator is shared by all instances and supplies the velocities of the spawned
    /// particles.
    /// </summary>
    static System.Random rnd = new System.Random();
    public bool UpdateAndCheckAlive(GameTime gametime)
    {
        float elapsed = (float)gametime.ElapsedGameTime.TotalSeconds;
        speed.X *= kakusan;
        speed.Y *= kakusan;
        speed.Z *= kakusan;

        position.X += speed.X * elapsed;
        position.Y += speed.Y * elapsed;
        position.Z += speed.Z * elapsed;

        // The pull of 40 per second on Y and 10 per second on X is applied after the move, so the
        // first step uses the unreduced speed.
        speed.Y -= elapsed * 40;
        speed.X -= elapsed * 40 * 0.25f;

        counter += elapsed;
        if (jikan == 4)
        {
            // Kind 4 drifts an extra 10 toward -X on every call, regardless of elapsed time.
            position.X -= 10;
        }

        particles.Advance(gametime, position);

        // Only the projected X is tested later, against 1580.
        Vector3 bulletp = _3DSTG.MainGame.Camera.ScreenViewport.Project(position, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.BaseView);
        if (jikan == 4)
        {
            if (counter > 5 || MainGame.ActivePreset != (_3DSTG.MainGame.MenuKind)2)
            {
                return false;
            }
            if (position.Y < -200)
            {
                // Far out in Z, the burst waits until Y drops below -500. For example,
                // rnd.Next(-300, 300) - 1000 gives -1300 to -701.
                if (position.Z > 2000 || position.Z < -2000)
                {
                    if (position.Y < -500)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            _3DSTG.MainGame.ShieldLayer.AddParticle(new Vector3(position.X + 150, position.Y - 100, position.Z), new Vector3(rnd.Next(-300, 300) - 1000, rnd.Next(-200, 200) + 300, rnd.Next(-300, 300)));
                            _3DSTG.MainGame.PlayerLayer.AddParticle(new Vector3(position.X + 150, position.Y - 100, position.Z), new Vector3(rnd.Next(-500, 500) - 2500, rnd.Next(-500, 500) + 500, rnd.Next(-300, 300)));
                        }
                        _3DSTG.MainGame.Scene.ShakeTicks = 20;
                        return false;
                    }
                }
                else
                {
                    for (int i = 0; i < 12; i++)
                    {
                        _3DSTG.MainGame.ShieldLayer.AddParticle(new Vector3(position.X + 150, position.Y - 100, position.Z), new Vector3(rnd.Next(-300, 300) - 1000, rnd.Next(-200, 200) + 300, rnd.Next(-300, 300)));
                        _3DSTG.MainGame.PlayerLayer.AddParticle(new Vector3(position.X + 150, position.Y - 100, position.Z), new Vector3(rnd.Next(-500, 500) - 2500, rnd.Next(-500, 500) + 500, rnd.Next(-300, 300)));
                    }
                    _3DSTG.MainGame.Scene.ShakeTicks = 30;
                    return false;
                }
            }
        }
        else
        {
            // The other kinds end after 1 second, below Y -30, past screen X 1580, or when Lives
            // is below 100.
            if (counter > 1 || position.Y < -30 || bulletp.X > 1580 || MainGame.Lives < 100)
            {
                return false;
            }
        }
        return true;
    }
}
