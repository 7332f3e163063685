/*
 * Runs three fixed pools of game effects: 20 pickups that drift and bounce until the player
 * touches them or their Life runs out, 10 score events and 128 burst entries. FireProjectile
 * spawns a pickup aimed at a noise-chosen point. UpdateProjectiles moves each live pickup and
 * applies its Kind when the player's screen point comes within 50 units. RegisterScore records a
 * score event and raises Stage tempo and difficulty. This class never replaces pool entries after
 * the constructor; a Life or Timer of zero marks an entry free, and Reset clears them without
 * touching BurstCooldown.
 */
using Microsoft.Xna.Framework;

public sealed class GameEffectsManager
{
    public ScoreEvent[] ScoreEvents = new ScoreEvent[10];
    /// <summary>
    /// Ring position shared across RegisterScore calls; after a call it names the entry just
    /// written, and Reset returns it to 0.
    /// </summary>
    public int EventIndex;
    /// <summary>
    /// While this is nonzero SpawnBurst starts nothing; each burst sets it to 3.
    /// </summary>
    public int BurstCooldown;
    public Projectile[] Projectiles = new Projectile[20];
    public ParticleBurst[] Bursts = new ParticleBurst[128];


    public GameEffectsManager()
    {
        this.EventIndex = 0;


        this.BurstCooldown = 0;

        for (int i = 0; i < 20; i++)
        {
            this.Projectiles[i] = new Projectile();
        }

        for (int j = 0; j < 10; j++)
        {
            this.ScoreEvents[j] = new ScoreEvent();
        }

        for (int k = 0; k < 128; k++)
        {
            this.Bursts[k] = new ParticleBurst();
        }

    }


    public void Reset()
    {
        this.EventIndex = 0;


        for (int i = 0; i < 20; i++)
        {
            this.Projectiles[i].Life = 0;

            this.Projectiles[i].Position = Vector2.Zero;
            this.Projectiles[i].Velocity = Vector2.Zero;
            this.Projectiles[i].Kind = 0;
        }

        for (int j = 0; j < 10; j++)
        {
            this.ScoreEvents[j].Timer = 0;
        }

        for (int k = 0; k < 128; k++)
        {
            this.Bursts[k].Timer = 0;
        }
    }

    public void UpdateProjectiles()
    {
        for (int i = 0; i < 20; i++)
        {
            // Only live pickups move or collide. MoveProjectile decrements Life first, so a pickup
            // on its last frame still gets one hit test.
            if (this.Projectiles[i].Life > 0)
            {
                this.MoveProjectile(this.Projectiles[i]);
                // The hit test is an open 100-unit square centered on the pickup: the player
                // counts only when strictly within 50 units on both axes, so a point exactly 50
                // away misses.
                if (_3DSTG.MainGame.Player.ScreenPoint.X > this.Projectiles[i].Position.X - 50f && _3DSTG.MainGame.Player.ScreenPoint.X < this.Projectiles[i].Position.X + 50f && _3DSTG.MainGame.Player.ScreenPoint.Y > this.Projectiles[i].Position.Y - 50f && _3DSTG.MainGame.Player.ScreenPoint.Y < this.Projectiles[i].Position.Y + 50f)
                {

                    // Clearing Life first frees the entry for FireProjectile and keeps the pickup
                    // from being collected twice.
                    this.Projectiles[i].Life = 0;

                    _3DSTG.MainGame.soundManager.PowerUpCue = _3DSTG.MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576644188));

                    _3DSTG.MainGame.soundManager.PowerUpCue.Play();



                    // Each Kind sets one Stage value and bumps its own counter; Kinds outside 0 to
                    // 6 are still consumed and play the pickup sound but change nothing else.
                    switch (this.Projectiles[i].Kind)
                    {
                        case 0:
                            {
                                _3DSTG.MainGame.Stage.ComboTimer = 400;

                                _3DSTG.MainGame.tempInt16++;

                                break;
                            }
                        case 1:
                            {
                                _3DSTG.MainGame.Stage.BonusHold = 400;

                                _3DSTG.MainGame.tempInt17++;

                                break;
                            }
                        case 2:
                            {
                                _3DSTG.MainGame.Stage.SecondGauge = 10000;


                                _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576644173), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);


                                _3DSTG.MainGame.tempInt18++;

                                break;
                            }
                        case 3:
                            {
                                _3DSTG.MainGame.Stage.CooldownTimer = 400;

                                _3DSTG.MainGame.tempInt19++;

                                break;
                            }
                        case 4:
                            {
                                _3DSTG.MainGame.Stage.WarningTimer = 400;

                                _3DSTG.MainGame.soundManager.ReflectPowerUpCue = _3DSTG.MainGame.soundManager.SoundBank.GetCue(StringTable.GetString(-1576644155));


                                _3DSTG.MainGame.soundManager.ReflectPowerUpCue.Play();

                                _3DSTG.MainGame.tempInt20++;

                                break;
                            }
                        case 5:
                            {
                                // Health is checked before healing, so a pickup at full health
                                // raises Difficulty by 3 and its +10 is clamped away. Example:
                                // Health 95 goes to 105 and is clamped to 100, while Health 0
                                // stays at 0 because only positive health heals.
                                if (_3DSTG.MainGame.Player.Health == 100)
                                {
                                    _3DSTG.MainGame.Stage.Difficulty += 3;
                                }



                                if (_3DSTG.MainGame.Player.Health > 0)
                                {
                                    _3DSTG.MainGame.Player.Health += 10;
                                }


                                if (_3DSTG.MainGame.Player.Health > 100)
                                {
                                    _3DSTG.MainGame.Player.Health = 100;
                                }




                                _3DSTG.MainGame.tempInt21++;

                                break;
                            }
                        case 6:
                            {
                                _3DSTG.MainGame.Stage.SlowTimer = 400;
                                _3DSTG.MainGame.tempInt22++;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }
        }
    }

    public void MoveProjectile(Projectile elm)
    {
        elm.Life--;

        elm.Position.X += elm.Velocity.X;
        elm.Position.Y += elm.Velocity.Y;

        // Bounces inside the box from 50 to 1230 across and 50 to 670 down. A velocity is flipped
        // only while it still points outward, so a pickup already past an edge turns back once
        // instead of flipping every frame. Example: X at 1235 with Velocity.X 3 flips to -3, and
        // the next step leaves it at 1232, moving inward.
        if (elm.Position.X < 50f && elm.Velocity.X < 0f)
        {
            elm.Velocity.X *= -1f;
        }

        if (elm.Position.X > 1230f && elm.Velocity.X > 0f)
        {
            elm.Velocity.X *= -1f;
        }

        if (elm.Position.Y > 670f && elm.Velocity.Y > 0f)
        {
            elm.Velocity.Y *= -1f;
        }

        if (elm.Position.Y < 50f && elm.Velocity.Y < 0f)
        {
            elm.Velocity.Y *= -1f;
        }
    }




    public void FireProjectile(Vector3 enepos, int type)
    {

        int num = 0;


        // The search stops at the end of the array; with all 20 pickups alive no pickup is spawned.
        while (num < 20 && this.Projectiles[num].Life > 0)
        {
            num++;
        }


        if (num >= 20)
        {
            return;
        }

        // A new pickup lives for 1800 UpdateProjectiles calls unless it is collected first.
        this.Projectiles[num].Life = 1800;




        // Each spawn coordinate is offset from the enemy by NextNoise() * 100 - 50, so a noise
        // value of 0.5 leaves it on the enemy's coordinate.
        this.Projectiles[num].Position.X = enepos.X + _3DSTG.MainGame.NextNoise() * 100f - 50f;

        this.Projectiles[num].Position.Y = enepos.Y + _3DSTG.MainGame.NextNoise() * 100f - 50f;


        Vector2 goal = new Vector2(_3DSTG.MainGame.NextNoise() * 200f, _3DSTG.MainGame.NextNoise() * 640f + 40f);

        // Velocity is the direction to the goal scaled to length 3. Example: from (100, 100)
        // toward (100, 400) the distance is 300, giving velocity (0, 3).
        double num2 = System.Math.Sqrt((goal.X - this.Projectiles[num].Position.X) * (goal.X - this.Projectiles[num].Position.X) + (goal.Y - this.Projectiles[num].Position.Y) * (goal.Y - this.Projectiles[num].Position.Y));


        this.Projectiles[num].Velocity.X = (goal.X - this.Projectiles[num].Position.X) / (float)num2 * 3f;
        this.Projectiles[num].Velocity.Y = (goal.Y - this.Projectiles[num].Position.Y) / (float)num2 * 3f;


        this.Projectiles[num].Kind = type;

    }

    public void SpawnBurst(int 敵の種類)
    {


        if (this.BurstCooldown == 0)
        {
            int num = 0;




            // Looks for a burst with Timer zero; the new burst gets a Timer of 20 and the given
            // kind as Value.
            while (this.Bursts[num].Timer != 0)
            {
                num++;
            }




            this.Bursts[num].Timer = 20;

            this.Bursts[num].Value = 敵の種類;

            this.BurstCooldown = 3;



        }
    }

    public void RegisterScore(int 敵の種類)
    {


        // Moves forward before the check, so the search starts past the last used entry; if all
        // ten are busy the last used entry is reused.
        int tries = 0;
        do
        {

            // Example: with EventIndex at 9 the step makes it 10, which wraps to 0 before entry 0
            // is tested.
            this.EventIndex++;



            if (this.EventIndex > 9)
            {

                this.EventIndex = 0;


            }
        }
        while (this.ScoreEvents[this.EventIndex].Timer != 0 && ++tries < 10);


        this.ScoreEvents[this.EventIndex].Timer = 180;

        this.ScoreEvents[this.EventIndex].Kind = 敵の種類;


        // Kinds 0 to 9 raise Tempo and Difficulty by fixed amounts; any other kind still claims an
        // event but changes neither value.
        switch (敵の種類)
        {
            case 0:
                {
                    _3DSTG.MainGame.Stage.Tempo += 5f;
                    _3DSTG.MainGame.Stage.Difficulty += 5;
                    break;
                }
            case 1:
                {
                    _3DSTG.MainGame.Stage.Tempo += 3f;
                    _3DSTG.MainGame.Stage.Difficulty += 3;
                    break;
                }
            case 2:
                {
                    _3DSTG.MainGame.Stage.Tempo += 5f;
                    _3DSTG.MainGame.Stage.Difficulty += 5;
                    break;
                }
            case 3:
                {
                    _3DSTG.MainGame.Stage.Tempo += 10f;
                    _3DSTG.MainGame.Stage.Difficulty += 10;
                    break;
                }
            case 4:
                {
                    _3DSTG.MainGame.Stage.Tempo += 16f;
                    _3DSTG.MainGame.Stage.Difficulty += 20;
                    break;
                }
            case 5:
                {
                    _3DSTG.MainGame.Stage.Tempo += 5f;
                    _3DSTG.MainGame.Stage.Difficulty += 5;
                    break;
                }
            case 6:
                {
                    _3DSTG.MainGame.Stage.Tempo += 10f;
                    _3DSTG.MainGame.Stage.Difficulty += 15;
                    break;
                }
            case 7:
                {
                    _3DSTG.MainGame.Stage.Tempo += 16f;
                    _3DSTG.MainGame.Stage.Difficulty += 10;
                    break;
                }
            case 8:
                {
                    _3DSTG.MainGame.Stage.Tempo += 5f;
                    _3DSTG.MainGame.Stage.Difficulty++;
                    break;
                }
            case 9:
                {
                    _3DSTG.MainGame.Stage.Tempo += 5f;
                    _3DSTG.MainGame.Stage.Difficulty += 8;
                    break;
                }
        }


        // Only when UseSavedSeed is false is the enemy kind marked beaten and jisseki[19]
        // recounted from the first ten flags, the value AchievementTracker compares with 10.
        if (!_3DSTG.MainGame.UseSavedSeed)
        {
            if (!_3DSTG.MainGame.Save.enemybeatflaginfinite[敵の種類])
            {
                _3DSTG.MainGame.Save.enemybeatflaginfinite[敵の種類] = true;
            }


            int num = 0;
            for (int i = 0; i < 10; i++)
            {
                if (_3DSTG.MainGame.Save.enemybeatflaginfinite[i])
                {
                    num++;
                }
            }

            _3DSTG.MainGame.Save.jisseki[19] = num;
        }


        // Tempo is capped at 16 after the increase, but Difficulty has no cap: Tempo 14 plus 10
        // for kind 3 becomes 16.
        if (_3DSTG.MainGame.Stage.Tempo > 16f)
        {
            _3DSTG.MainGame.Stage.Tempo = 16f;
        }
    }


}
