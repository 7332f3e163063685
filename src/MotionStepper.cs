/*
 * Emits particles at a fixed rate along the path an emitter travels between frames. Advance
 * spreads the emissions across the frame by linear interpolation and gives each one the frame's
 * average velocity. It carries leftover time into the next call, so the rate holds across uneven
 * frame times.
 */
using System;
using Microsoft.Xna.Framework;

public sealed class MotionStepper
{
    private GameBase system;

    private float interval;

    private Vector3 previousPosition;

    private float timeLeftOver;

    public MotionStepper(GameBase system, float 周波数, Vector3 noteOrigin)
    {
        this.system = system;

        this.interval = 1f / 周波数;

        this.previousPosition = noteOrigin;
    }

    public void Advance(GameTime gameTime, Vector3 noteTarget)
    {
        if (gameTime == null)
        {
            throw new ArgumentNullException(StringTable.GetString(-1576636271));
        }


        float elapsedGameTime = (float)gameTime.ElapsedGameTime.TotalSeconds;


        // A zero-length frame emits nothing and keeps the leftover time, but previousPosition
        // still moves to the new target.
        if (elapsedGameTime > 0f)
        {

            Vector3 target = (noteTarget - previousPosition) / elapsedGameTime;


            float timeToSpend = this.timeLeftOver + elapsedGameTime;
            float currentTime = -timeLeftOver;
            

            // Example at 100 per second (interval 0.01) with 0.025 seconds elapsed and nothing
            // left over: particles are placed at amounts 0.4 and 0.8, and 0.005 seconds carry
            // forward.
            while (timeToSpend > this.interval)
            {
                currentTime += this.interval;
                timeToSpend -= this.interval;

                float amount = currentTime / elapsedGameTime;
                Vector3 tweened = Vector3.Lerp(previousPosition, noteTarget, amount);

                system.AddParticle(tweened, target);

                _3DSTG.MainGame.SpawnCount++;

            }
            this.timeLeftOver = timeToSpend;
        }

        previousPosition = noteTarget;
    }
}
