/*
 * Keeps three reusable boss slots and moves each live one through spawning, per-frame behaviour, a
 * death or timed-exit sequence, and drawing. SpawnScheduled and SpawnWave both claim the first
 * slot whose InUse is 0, load a model into the single shared currentModel, fill that slot's
 * PatternTable with timed rows, and post two markers at the boss's projected screen position.
 * UpdateAll calls UpdateEnemy on each live slot every frame. That method advances the PatternTable
 * rows, tests contact with the player, queues Spawner volleys, fires bullets, and runs the
 * DeathTimer sequence that ends by setting InUse back to 0. DrawAll draws the live slots, fading
 * each in over its first 90 frames of Age. The constructor fills the slots once; after that they
 * are only reset, and knockbackTimer is one field shared by all of them.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

// 敵(ボス)の管理クラス
public sealed class EnemyManager
{
    // 敵のモデル変数
    public AnimatedModel currentModel;
    
    // 制限時間切れ時の退場カウント
    public int knockbackTimer;
    // 敵の数分のインスタンスを生成
    public Enemy[] enemies = new Enemy[3];

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public EnemyManager()
    {
        // A knockbackTimer of 0 means no timed exit is running; UpdateEnemy starts one by setting
        // it to 200.
        knockbackTimer = 0;
        // The slot count 3 is a literal here and in every loop over enemies, so it has to match
        // the array size above if either one changes.
        for (int i = 0; i < 3; i++)
        {
            // From here on every slot holds an Enemy, so later code writes slot fields without
            // null checks and reuses the same objects across spawns.
            enemies[i] = new Enemy();
        }
    }


    /// <summary>
    /// Xファイルのロード関数
    /// </summary>
    /// <param name="content"></param>
    public void LoadModels(ContentManager content)
    {
        // Each line builds a model and overwrites currentModel, so when the method returns,
        // currentModel holds the one built last. The spawn methods replace it again according to
        // the boss number.
        currentModel = new AnimatedModel(StringTable.GetString(-1576634938), _3DSTG.MainGame.Content);
        currentModel = new AnimatedModel(StringTable.GetString(-1576634897), _3DSTG.MainGame.Content);
        currentModel = new AnimatedModel(StringTable.GetString(-1576634860), _3DSTG.MainGame.Content);
        currentModel = new AnimatedModel(StringTable.GetString(-1576634819), _3DSTG.MainGame.Content);
    }

    /// <summary>
    /// 敵管理クラスの初期化関数
    /// </summary>
    public void ResetAll()
    {
        // InUse 0 marks a slot as free. The spawn functions pick the first slot whose InUse is
        // 0.
        for (int i = 0; i < 3; i++)
        {
            // Only per-slot state is cleared here; currentModel keeps whatever model was loaded
            // last.
            enemies[i].InUse = 0;
            enemies[i].HitPoints = 0;
            enemies[i].Age = 0;
            enemies[i].DeathTimer = 0;
            enemies[i].Kind = 0;
            enemies[i].ClipIndex = 0;

            // All forty part hit points are cleared, and both spawn paths set all forty to 100, so
            // PartHitPoints must hold at least 40 entries.
            for (int j = 0; j < 40; j++)
            {
                enemies[i].PartHitPoints[j] = 0;
            }

            // TimeSpan.Parse throws FormatException when the table string is not a valid TimeSpan,
            // so that entry has to parse for ResetAll to finish.
            enemies[i].AnimationTime = TimeSpan.Parse(StringTable.GetString(-1576634946));
            // Neither spawn path writes Position.Z; they set only X and Y. A spawned boss
            // therefore keeps the Z it had, which this reset makes 0.
            enemies[i].Position = new Vector3(0f, 0f, 0f);
            enemies[i].ScreenPosition = new Vector3(0f, 0f, 0f);
            enemies[i].Velocity = new Vector2(0f, 0f);

            // UpdateEnemy recomputes AimDirection from the player on every call, so this value
            // matters only before the first update.
            enemies[i].AimDirection = new Vector3(0f, 0f, 0f);
            enemies[i].Origin = new Vector3(0f, 0f, 0f);

            enemies[i].Level = 0;

            enemies[i].PatternTimer = 0;
            enemies[i].Wave = 0;
            enemies[i].FirePattern = 0;
            enemies[i].PatternRow = 0;
            enemies[i].Timer = 0.0f;

            enemies[i].FirePattern = 0;
            enemies[i].PatternTimer = 0;
            enemies[i].PatternRow = 0;
            // Clearing HitShake keeps a shake countdown from carrying over to the next boss that
            // uses this slot.
            enemies[i].HitShake = 0;

            // Spawns write only their own rows plus the terminator's column 0, never the
            // terminator's column 1. UpdateEnemy copies that column into FirePattern for one
            // frame, so this clear decides that value.
            for (int j = 0; j < 10 ; j++)
            {
                for (int k = 0; k < 10; k++)
                {
                    enemies[i].PatternTable[j, k] = 0;
                }
            }
        }
        // Clearing the shared timer here stops a timed exit from continuing after the reset.
        knockbackTimer = 0;
    }

    /// <summary>
    /// 決められたタイミングでボスを出現させる関数
    /// </summary>
    public void SpawnScheduled()
    {
        // A scheduled boss appears only when ScoreDisplayMode is 0, the preset is Stage7 and
        // Bombs is exactly 100.
        if (_3DSTG.MainGame.ScoreDisplayMode == 0)
        {
            // This first branch only posts a marker. It passes for Bombs values above 20, below
            // 100 and divisible by 15, which are 30, 45, 60, 75 and 90. For example, 15 fails the
            // above-20 test and 100 fails the below-100 test. Each call made while Bombs holds one
            // of these values claims another marker.
            if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage7)
            {
                if (_3DSTG.MainGame.Bombs < 100)
                {
                    if (_3DSTG.MainGame.Bombs % 15 == 0)
                    {
                        if (_3DSTG.MainGame.Bombs < 100)
                        {
                            if (_3DSTG.MainGame.Bombs > 20)
                            {
                                int i = 0;
                                // The first entry whose Level is 0 is free. Setting Level to a nonzero
                                // value below claims that entry.
                                while (_3DSTG.MainGame.ParticleEffects.Markers[i].Level != 0)
                                {
                                    // Like the slot search below, this scan has no upper limit.
                                    // Markers needs an entry with Level 0, or the index runs past
                                    // the end and the array access throws
                                    // IndexOutOfRangeException.
                                    i++;
                                }
                                // The center here is the fixed point (980, 360), not a projected
                                // boss position. Level 85 and Score 1 match the first marker
                                // posted when a boss appears.
                                _3DSTG.MainGame.ParticleEffects.Markers[i].Center = new Vector3(980, 360, 0);
                                _3DSTG.MainGame.ParticleEffects.Markers[i].Scale = 0;
                                _3DSTG.MainGame.ParticleEffects.Markers[i].Level = 85;
                                _3DSTG.MainGame.ParticleEffects.Markers[i].Score = 1;
                            }
                        }
                    }
                }
            }


            // A Bombs value of 100 cannot pass the below-100 test above, so at most one of the two
            // branches acts in a call. Nothing records that the boss has appeared, so each call
            // made while Bombs equals 100 claims one more slot.
            if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.Stage7)
            {
                if (_3DSTG.MainGame.Bombs == 100)
                {
                    // The model is picked from Stage.Multiplier in the range 1 to 4. Any other value
                    // keeps the previous currentModel.
                    switch (_3DSTG.MainGame.Stage.Multiplier)
                    {
                        case 1:
                            currentModel = new AnimatedModel(StringTable.GetString(-1576634938), _3DSTG.MainGame.Content);
                            break;
                        case 2:
                            currentModel = new AnimatedModel(StringTable.GetString(-1576634897), _3DSTG.MainGame.Content);
                            break;
                        case 3:
                            currentModel = new AnimatedModel(StringTable.GetString(-1576634860), _3DSTG.MainGame.Content);
                            break;
                        case 4:
                            currentModel = new AnimatedModel(StringTable.GetString(-1576634819), _3DSTG.MainGame.Content);
                            break;
                    }
                    int i = 0;
                    // The first slot with InUse 0 is taken. The loop has no upper limit, so at
                    // least one of the three slots must be free before calling this.
                    while (enemies[i].InUse != 0)
                    {
                        i++;
                    }
                    // Setting InUse to 1 at once reserves the slot, so any spawn made later in the
                    // same frame skips it.
                    enemies[i].InUse = 1;
                    // HitPoints is row Multiplier, column 0 of WaveStats. SpawnWave reads row palleteno + 5
                    // instead, so the two spawn paths use different rows of the same table.
                    enemies[i].HitPoints = _3DSTG.MainGame.BannedWords.WaveStats[_3DSTG.MainGame.Stage.Multiplier, 0];

                    // Age 0 restarts the 90-frame fade-in in DrawEnemy. DeathTimer 0 means no
                    // death sequence is running, which UpdateEnemy needs before it fires bullets.
                    enemies[i].Age = 0;
                    enemies[i].DeathTimer = 0;

                    // The boss starts at X 10. Its per-frame Velocity is zeroed so
                    // it stays in place until something else moves it.
                    enemies[i].Position.X = 10.0f;
                    // Only X and Y are set, so Z keeps its previous value.
                    enemies[i].Position.Y = 0.0f;

                    enemies[i].Velocity.Y = 0.0f;
                    enemies[i].Velocity.X = 0.0f;

                    // Kind picks the volley script in UpdateEnemy, the WaveStats row used for the
                    // contact radius, and the save-flag index Kind - 1. Here Kind equals
                    // Multiplier, so it also matches the row HitPoints came from.
                    enemies[i].Kind = _3DSTG.MainGame.Stage.Multiplier;
                    // Clearing PatternTimer and PatternRow makes the first UpdateEnemy
                    // call load row 0 of the pattern table straight away.
                    enemies[i].PatternTimer = 0;
                    enemies[i].FirePattern = 0;
                    enemies[i].PatternRow = 0;

                    // ここから時間指定の行動パターン

                    switch (_3DSTG.MainGame.Stage.Multiplier)
                    {
                        // Column 0 of a row is how many frames the row runs, and column 1 is the
                        // FirePattern loaded with it. A row whose column 0 is 0 ends the list and
                        // sends UpdateEnemy back to row 0. For Multiplier 1 the rows last 600,
                        // 300, 400, 800 and 800 frames, so a full cycle takes 2900 frames plus one
                        // frame spent on the terminator.
                        case 1:
                            enemies[i].PatternTable[0, 0] = 600;
                            enemies[i].PatternTable[0, 1] = 31;
                            enemies[i].PatternTable[1, 0] = 300;
                            enemies[i].PatternTable[1, 1] = 23;
                            enemies[i].PatternTable[2, 0] = 400;
                            enemies[i].PatternTable[2, 1] = 27;
                            enemies[i].PatternTable[3, 0] = 800;
                            enemies[i].PatternTable[3, 1] = 28;
                            enemies[i].PatternTable[4, 0] = 800;
                            enemies[i].PatternTable[4, 1] = 32;
                            enemies[i].PatternTable[5, 0] = 0;
                            break;

                        // Multiplier 2 gets the same timings and FirePattern values as Multiplier
                        // 1; only Kind, the model and the WaveStats row differ.
                        case 2:
                            enemies[i].PatternTable[0, 0] = 600;
                            enemies[i].PatternTable[0, 1] = 31;
                            enemies[i].PatternTable[1, 0] = 300;
                            enemies[i].PatternTable[1, 1] = 23;
                            enemies[i].PatternTable[2, 0] = 400;
                            enemies[i].PatternTable[2, 1] = 27;
                            enemies[i].PatternTable[3, 0] = 800;
                            enemies[i].PatternTable[3, 1] = 28;
                            enemies[i].PatternTable[4, 0] = 800;
                            enemies[i].PatternTable[4, 1] = 32;
                            enemies[i].PatternTable[5, 0] = 0;
                            break;

                        // Multipliers 3, 4 and 5 have six timed rows, with the terminator at row
                        // 6. The sixth row matters for Kinds 4 and 5, whose row-6 volleys in
                        // UpdateEnemy run only while table row 5 is active. For Multiplier 3 a
                        // cycle is 400 + 250 + 500 + 500 + 500 + 800 = 2950 frames.
                        case 3:
                            enemies[i].PatternTable[0, 0] = 400;
                            enemies[i].PatternTable[0, 1] = 31;
                            enemies[i].PatternTable[1, 0] = 250;
                            enemies[i].PatternTable[1, 1] = 23;
                            enemies[i].PatternTable[2, 0] = 500;
                            enemies[i].PatternTable[2, 1] = 24;
                            enemies[i].PatternTable[3, 0] = 500;
                            enemies[i].PatternTable[3, 1] = 28;
                            enemies[i].PatternTable[4, 0] = 500;
                            enemies[i].PatternTable[4, 1] = 29;
                            enemies[i].PatternTable[5, 0] = 800;
                            enemies[i].PatternTable[5, 1] = 33;
                            enemies[i].PatternTable[6, 0] = 0;
                            break;

                        // The Multiplier 4 and 5 tables are identical, and each also sums to 500 +
                        // 250 + 500 + 450 + 450 + 800 = 2950 frames per cycle.
                        case 4:
                            enemies[i].PatternTable[0, 0] = 500;
                            enemies[i].PatternTable[0, 1] = 32;
                            enemies[i].PatternTable[1, 0] = 250;
                            enemies[i].PatternTable[1, 1] = 23;
                            enemies[i].PatternTable[2, 0] = 500;
                            enemies[i].PatternTable[2, 1] = 25;
                            enemies[i].PatternTable[3, 0] = 450;
                            enemies[i].PatternTable[3, 1] = 28;
                            enemies[i].PatternTable[4, 0] = 450;
                            enemies[i].PatternTable[4, 1] = 29;
                            enemies[i].PatternTable[5, 0] = 800;
                            enemies[i].PatternTable[5, 1] = 33;
                            enemies[i].PatternTable[6, 0] = 0;
                            break;

                        case 5:
                            enemies[i].PatternTable[0, 0] = 500;
                            enemies[i].PatternTable[0, 1] = 32;
                            enemies[i].PatternTable[1, 0] = 250;
                            enemies[i].PatternTable[1, 1] = 23;
                            enemies[i].PatternTable[2, 0] = 500;
                            enemies[i].PatternTable[2, 1] = 25;
                            enemies[i].PatternTable[3, 0] = 450;
                            enemies[i].PatternTable[3, 1] = 28;
                            enemies[i].PatternTable[4, 0] = 450;
                            enemies[i].PatternTable[4, 1] = 29;
                            enemies[i].PatternTable[5, 0] = 800;
                            enemies[i].PatternTable[5, 1] = 33;
                            enemies[i].PatternTable[6, 0] = 0;
                            break;
                    }

                    // Every part starts at 100 whatever the Multiplier; only the overall HitPoints
                    // come from WaveStats.
                    for (int j = 0; j < 40; j++)
                    {
                        enemies[i].PartHitPoints[j] = 100;
                    }

                    // Viewport.Project takes the projection, view and world matrices in that
                    // order. So LightViewMatrix fills the projection slot, ViewMatrix the view,
                    // and Camera.BaseView the world. Projecting here gives both markers a position
                    // on the boss before the first UpdateEnemy recomputes ScreenPosition.
                    enemies[i].ScreenPosition
                        = _3DSTG.MainGame.Camera.ScreenViewport.Project(enemies[i].Position, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.BaseView);

                    // 撃破文字
                    int k = 0;
                    // The second scan below starts from 0 again. It passes over this entry because
                    // its Level is then 85, so the two markers always land in different entries.
                    while (_3DSTG.MainGame.ParticleEffects.Markers[k].Level != 0)
                    {
                        k++;
                    }
                    _3DSTG.MainGame.ParticleEffects.Markers[k].Center = enemies[i].ScreenPosition;
                    _3DSTG.MainGame.ParticleEffects.Markers[k].Scale = 0.0f;
                    _3DSTG.MainGame.ParticleEffects.Markers[k].Level = 85;
                    _3DSTG.MainGame.ParticleEffects.Markers[k].Score = 1;

                    // 敵名
                    k = 0;
                    while (_3DSTG.MainGame.ParticleEffects.Markers[k].Level != 0)
                    {
                        k++;
                    }
                    _3DSTG.MainGame.ParticleEffects.Markers[k].Center = enemies[i].ScreenPosition;
                    _3DSTG.MainGame.ParticleEffects.Markers[k].Scale = 0.0f;
                    // This entry uses Level 90 and Score 10, while the one above uses Level 85 and Score 1.
                    _3DSTG.MainGame.ParticleEffects.Markers[k].Level = 90;
                    _3DSTG.MainGame.ParticleEffects.Markers[k].Score = 10;
                }
            }
        }
    }

    // 指定パレットのボスを出現させる
    public void SpawnWave(int palleteno)
    {
        // The model is picked only for palleteno 1 to 4. The pattern switch below still has a case
        // 5, so a palette-5 boss gets a table but keeps the earlier model.
        switch (palleteno)
        {
            case 1:
                currentModel = new AnimatedModel(StringTable.GetString(-1576634938), _3DSTG.MainGame.Content);
                break;

            case 2:
                currentModel = new AnimatedModel(StringTable.GetString(-1576634897), _3DSTG.MainGame.Content);
                break;

            case 3:
                currentModel = new AnimatedModel(StringTable.GetString(-1576634860), _3DSTG.MainGame.Content);
                break;

            case 4:
                currentModel = new AnimatedModel(StringTable.GetString(-1576634819), _3DSTG.MainGame.Content);
                break;
        }

        int i = 0;
        // This slot scan has no upper limit, just as in SpawnScheduled, so a free slot is required
        // here too.
        while (enemies[i].InUse != 0)
        {
            i++;
        }
        enemies[i].InUse = 1;
        // HitPoints comes from row palleteno + 5 of WaveStats, whereas SpawnScheduled uses row Multiplier.
        enemies[i].HitPoints = _3DSTG.MainGame.BannedWords.WaveStats[palleteno + 5, 0];

        // The slot may come back from an earlier boss that was freed by the death sequence or the
        // timed exit, so these counters are restarted for the fade-in and the death checks.
        enemies[i].Age = 0;
        enemies[i].DeathTimer = 0;

        enemies[i].Position.X = 10.0f;
        enemies[i].Position.Y = 0.0f;

        enemies[i].Velocity.Y = 0.0f;
        enemies[i].Velocity.X = 0.0f;

        // HitPoints come from WaveStats row palleteno + 5, but the contact test in UpdateEnemy
        // reads its radius from row Kind, which is palleteno itself. For palleteno 2 that means
        // row 7 for HitPoints and row 2 for the radius.
        enemies[i].Kind = palleteno;
        enemies[i].PatternTimer = 0;
        enemies[i].FirePattern = 0;
        enemies[i].PatternRow = 0;

        // ここから時間指定の行動パターン

        switch (palleteno)
        {
            // The four timed entries go to the row indices returned by CreateShuffledOrder(4), and
            // the terminator is fixed at row 4. Those indices must cover 0 to 3 once each, or a
            // gap or zero row will appear before the terminator. Every row is 300 frames, so the
            // shuffle changes which FirePattern runs at which step but not the 1200-frame cycle.
            case 1:
                {
                    int[] tempcount = new int[4];
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(4);
                    enemies[i].PatternTable[tempcount[0], 0] = 300;
                    enemies[i].PatternTable[tempcount[0], 1] = 31;
                    enemies[i].PatternTable[tempcount[1], 0] = 300;
                    enemies[i].PatternTable[tempcount[1], 1] = 23;
                    enemies[i].PatternTable[tempcount[2], 0] = 300;
                    enemies[i].PatternTable[tempcount[2], 1] = 27;
                    enemies[i].PatternTable[tempcount[3], 0] = 300;
                    enemies[i].PatternTable[tempcount[3], 1] = 32;
                    // The terminator always sits after index 3, so the cycle ends after rows 0 to
                    // 3 however they were shuffled.
                    enemies[i].PatternTable[4, 0] = 0;
                }
                break;

            // The Kind 2 volleys in UpdateEnemy key on PatternRow, not on FirePattern. After the
            // shuffle they therefore fire alongside whichever FirePattern landed at that row
            // index.
            case 2:
                {
                    int[] tempcount = new int[4];
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(4);
                    enemies[i].PatternTable[tempcount[0], 0] = 300;
                    enemies[i].PatternTable[tempcount[0], 1] = 34;
                    enemies[i].PatternTable[tempcount[1], 0] = 300;
                    enemies[i].PatternTable[tempcount[1], 1] = 23;
                    enemies[i].PatternTable[tempcount[2], 0] = 300;
                    enemies[i].PatternTable[tempcount[2], 1] = 36;
                    enemies[i].PatternTable[tempcount[3], 0] = 300;
                    enemies[i].PatternTable[tempcount[3], 1] = 32;
                    enemies[i].PatternTable[4, 0] = 0;
                }
                break;

            // This case has five shuffled entries with the terminator at row 5. Four rows of 300
            // frames and one of 200 give a 1400-frame cycle. The Kind 3 row-5 volleys run while
            // index 4 is active, so they last 300 or 200 frames depending on which entry the
            // shuffle put there.
            case 3:
                {
                    int[] tempcount = new int[5];
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(5);
                    enemies[i].PatternTable[tempcount[0], 0] = 300;
                    enemies[i].PatternTable[tempcount[0], 1] = 31;
                    enemies[i].PatternTable[tempcount[1], 0] = 300;
                    enemies[i].PatternTable[tempcount[1], 1] = 34;
                    enemies[i].PatternTable[tempcount[2], 0] = 300;
                    enemies[i].PatternTable[tempcount[2], 1] = 24;
                    enemies[i].PatternTable[tempcount[3], 0] = 300;
                    enemies[i].PatternTable[tempcount[3], 1] = 28;
                    enemies[i].PatternTable[tempcount[4], 0] = 200;
                    enemies[i].PatternTable[tempcount[4], 1] = 30;
                    enemies[i].PatternTable[5, 0] = 0;
                }
                break;

            // Four rows of 300 frames and one of 400 make a 1600-frame cycle. The terminator sits
            // at row 5, and loading it resets PatternRow to 0 in the same step. PatternRow
            // therefore never stays at 6, and the Kind 4 row-6 volley in UpdateEnemy never runs
            // for a boss spawned here.
            case 4:
                {
                    int[] tempcount = new int[5];
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(5);
                    enemies[i].PatternTable[tempcount[0], 0] = 300;
                    enemies[i].PatternTable[tempcount[0], 1] = 36;
                    enemies[i].PatternTable[tempcount[1], 0] = 300;
                    enemies[i].PatternTable[tempcount[1], 1] = 23;
                    enemies[i].PatternTable[tempcount[2], 0] = 300;
                    enemies[i].PatternTable[tempcount[2], 1] = 25;
                    enemies[i].PatternTable[tempcount[3], 0] = 300;
                    enemies[i].PatternTable[tempcount[3], 1] = 35;
                    enemies[i].PatternTable[tempcount[4], 0] = 400;
                    enemies[i].PatternTable[tempcount[4], 1] = 30;
                    enemies[i].PatternTable[5, 0] = 0;
                }
                break;

            // Six 300-frame rows with the terminator at row 6 give an 1800-frame cycle. Unlike the
            // case-4 table, PatternRow does stay at 6 while index 5 runs, so the Kind 5 row-6
            // volley can run.
            case 5:
                {
                    int[] tempcount = new int[6];
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(6);
                    enemies[i].PatternTable[tempcount[0], 0] = 300;
                    enemies[i].PatternTable[tempcount[0], 1] = 30;
                    enemies[i].PatternTable[tempcount[1], 0] = 300;
                    enemies[i].PatternTable[tempcount[1], 1] = 37;
                    enemies[i].PatternTable[tempcount[2], 0] = 300;
                    enemies[i].PatternTable[tempcount[2], 1] = 25;
                    enemies[i].PatternTable[tempcount[3], 0] = 300;
                    enemies[i].PatternTable[tempcount[3], 1] = 28;
                    enemies[i].PatternTable[tempcount[4], 0] = 300;
                    enemies[i].PatternTable[tempcount[4], 1] = 35;
                    enemies[i].PatternTable[tempcount[5], 0] = 300;
                    enemies[i].PatternTable[tempcount[5], 1] = 33;
                    enemies[i].PatternTable[6, 0] = 0;
                }
                break;
        }

        for (int j = 0; j < 40; j++)
        {
            enemies[i].PartHitPoints[j] = 100;
        }

        enemies[i].ScreenPosition
            = _3DSTG.MainGame.Camera.ScreenViewport.Project(enemies[i].Position, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.BaseView);

        // 撃破文字
        int k = 0;
        // The marker scans have no upper limit, so Markers needs two entries with Level 0 whenever
        // a boss spawns.
        while (_3DSTG.MainGame.ParticleEffects.Markers[k].Level != 0)
        {
            k++;
        }
        _3DSTG.MainGame.ParticleEffects.Markers[k].Center = enemies[i].ScreenPosition;
        _3DSTG.MainGame.ParticleEffects.Markers[k].Scale = 0.0f;
        _3DSTG.MainGame.ParticleEffects.Markers[k].Level = 85;
        _3DSTG.MainGame.ParticleEffects.Markers[k].Score = 1;

        // 敵名
        k = 0;
        while (_3DSTG.MainGame.ParticleEffects.Markers[k].Level != 0)
        {
            k++;
        }
        _3DSTG.MainGame.ParticleEffects.Markers[k].Center = enemies[i].ScreenPosition;
        _3DSTG.MainGame.ParticleEffects.Markers[k].Scale = 0.0f;
        _3DSTG.MainGame.ParticleEffects.Markers[k].Level = 90;
        _3DSTG.MainGame.ParticleEffects.Markers[k].Score = 10;
    }

    /// <summary>
    /// 敵の演算関数
    /// </summary>
    public void UpdateAll()
    {
        // Only slots with InUse above 0 are updated. A boss whose death sequence finishes sets
        // InUse to 0 and drops out here.
        for (int i = 0; i < 3; i++)
        {
            // Slots are updated in index order, 0 to 2. Because knockbackTimer is shared, two live
            // bosses make it drop twice per frame. Each step pushes whichever boss is being
            // updated, and the boss updated when it reaches 0 is the one removed.
            if (enemies[i].InUse > 0)
            {
                UpdateEnemy(enemies[i]);
            }
        }
    }

    /// <summary>
    /// 敵の描画関数
    /// </summary>
    /// <param name="time"></param>
    /// <param name="graphicsDevice"></param>
    public void DrawAll(TimeSpan time, GraphicsDevice graphicsDevice)
    {
        // Every live slot is drawn with the one currentModel, so two live bosses share whichever
        // model the latest spawn loaded.
        for (int i = 0; i < 3; i++)
        {
            if (enemies[i].InUse > 0)
            {
                DrawEnemy(enemies[i], time, graphicsDevice);
            }
        }
    }

    /// <summary>
    /// 敵1体分の演算関数
    /// </summary>
    /// <param name="boss"></param>
    public void UpdateEnemy(Enemy boss)
    {
        // 追加エフェクト用カウント
        if (_3DSTG.MainGame.IsDebugMenuOpen == false)
        {
            // Age stops advancing while IsDebugMenuOpen is set. It drives the fade-in in DrawEnemy.
            boss.Age++;
        }

        // Velocity is added to the position every frame, and it is not
        // scaled by elapsed time.
        boss.Position.X += boss.Velocity.X;
        boss.Position.Y += boss.Velocity.Y;

        // HitShake runs down only while IsPaused is false, which is a different flag from the
        // one gating Age.
        if (boss.HitShake > 0)
        {
            if (_3DSTG.MainGame.IsPaused == false)
            {
                boss.HitShake--;
            }
        }

        // 敵の画面座標を計算
        boss.ScreenPosition
            = _3DSTG.MainGame.Camera.ScreenViewport.Project(boss.Position, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.BaseView);


        // Contact is checked only while Player.RespawnTimer is 0. A hit sets RespawnTimer to 5, which blocks
        // further hits until something else clears it.
        if (_3DSTG.MainGame.Player.RespawnTimer == 0)
        {
            // 敵と自機の当たり判定
            if (Vector3.Distance(boss.ScreenPosition, _3DSTG.MainGame.Player.ScreenPoint) < _3DSTG.MainGame.BannedWords.WaveStats[boss.Kind, 2] && boss.HitPoints > 0)
            {
                // ソロモード時エネミゲージ減算処理
                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
                {
                    // The contact test just above measures the distance between the two projected
                    // points, depth component included, and compares it with column 2 of WaveStats
                    // row Kind. It ignores a boss whose HitPoints are 0 or less. In Endless mode
                    // each contact also costs one Player.Health.
                    _3DSTG.MainGame.Player.Health--;
                }

                _3DSTG.MainGame.Player.RespawnTimer = 5;
                _3DSTG.MainGame.Stage.FlashTimer = 5;

                // Both values are floored at 0 after being reduced. For example, an ComboGauge of 30
                // becomes 0, not -20.
                _3DSTG.MainGame.Stage.ComboGauge -= 50;
                if (_3DSTG.MainGame.Stage.ComboGauge < 0)
                {
                    _3DSTG.MainGame.Stage.ComboGauge = 0;
                }

                // MissCount drops by 20 and is floored the same way; for example, 15 becomes 0.
                _3DSTG.MainGame.Stage.MissCount -= 20;
                if (_3DSTG.MainGame.Stage.MissCount < 0)
                {
                    _3DSTG.MainGame.Stage.MissCount = 0;
                }

                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
                {
                    // The burst is spawned only in Normal mode, while the Health loss above
                    // applies only in Endless mode.
                    _3DSTG.MainGame.GameEffects.SpawnBurst(0);
                }

                // The 100 is taken only when SecondGauge is below 10000, so values at or above 10000 are
                // left untouched. The clamp below then keeps the result from going negative.
                if (_3DSTG.MainGame.Stage.SecondGauge < 10000)
                {
                    _3DSTG.MainGame.Stage.SecondGauge -= 100;
                }
                if (_3DSTG.MainGame.Stage.SecondGauge < 0)
                {
                    _3DSTG.MainGame.Stage.SecondGauge = 0;
                }
                
                // ClearCount rises by one on each contact, in any mode.
                _3DSTG.MainGame.Stage.ClearCount++;

                // HitPending only raises a flag; no sound is played in this method for the
                // contact.
                _3DSTG.MainGame.soundManager.HitPending = true;

                // ダメージ煙、爆発エフェクト
                _3DSTG.MainGame.ParticleEffects.SpawnHitBurst(_3DSTG.MainGame.Player.SpawnPosition, 10);
                
                // 被弾回数を記録
                if (_3DSTG.MainGame.UseSavedSeed == false)
                {
                    // With UseSavedSeed set, the saved hit count stays unchanged, just as the
                    // defeat flags further down are skipped in that case.
                    _3DSTG.MainGame.Save.hidan++;
                }

                // Rumble, camera shake and camera scale are set directly. While a death sequence
                // runs, it overwrites ShakeFrames and CameraScale every frame.
                _3DSTG.MainGame.vibrationLeft = 1.0f;
                _3DSTG.MainGame.Camera.ShakeFrames = 5;
                _3DSTG.MainGame.Camera.CameraScale = 0.5f;
            }
        }

        // AimDirection is placed 10 units along -X from Player.SpawnPosition.
        boss.AimDirection = _3DSTG.MainGame.Player.SpawnPosition - new Vector3(10f, 0f, 0f);

        if (boss.PatternTimer > 0)
        {
            // PatternTimer counts down only while IsDebugMenuOpen is false, so the open debug menu freezes
            // the attack schedule.
            if (_3DSTG.MainGame.IsDebugMenuOpen == false)
            {
                boss.PatternTimer--;
            }
        }

        // ソロモード時おかわり防止
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
        {
            // In Endless mode each row is cut short by 60 frames. When the countdown reaches 60 it
            // is forced to 0, and the next row loads in the same frame. A 300-frame row therefore
            // runs for 240 frames.
            if (boss.PatternTimer == 60)
            {
                boss.PatternTimer = 0;
            }
        }

        if (boss.PatternTimer == 0)
        {
            // The next row is loaded before the index is advanced. Because of this,
            // PatternRow == N in the checks below means row N-1 is running.
            boss.PatternTimer = boss.PatternTable[boss.PatternRow, 0];
            boss.FirePattern = boss.PatternTable[boss.PatternRow, 1];

            boss.PatternRow++;

            // 終端まで行ったら初期化
            if (boss.PatternTimer == 0)
            {
                // After PatternRow is reset, PatternTimer stays 0, so the next frame skips the
                // countdown and reloads row 0. The terminator is thus active for one frame, with
                // FirePattern taken from its column 1.
                boss.PatternRow = 0;
            }
        }

        // 敵の攻撃パターン
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
        {
            // Scripted volleys fire only in standard mode while no death sequence is running
            // (Stage.CueDelay is 0).
            if (_3DSTG.MainGame.Stage.CueDelay == 0)
            {
                // Each Kind's volleys key on PatternRow and on remainders of PatternTimer. They
                // fire while a given row index runs, whatever FirePattern a shuffled table put
                // there.
                if (boss.Kind == 1)
                {
                    if (boss.PatternRow == 4)
                    {
                        // This checks PatternTimer as it counts down. For example, a 300-frame row
                        // with % 50 fires at 300, 250, 200 and so on down to 50, and at 0 during
                        // the frame it ends.
                        if (boss.PatternTimer % 50 == 0)
                        {
                            // The row reload above runs before this check in the same frame, so
                            // the frame where PatternTimer reaches 0 already sees the next
                            // PatternRow. A Kind 1 boss from SpawnScheduled keeps PatternRow 4
                            // through its 800-frame row 3. It fires here at 800, 750 and so on
                            // down to 50, sixteen times in all.
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(1, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 5, 0);
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(1, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 7, 0);
                        }
                    }
                }
                else if (boss.Kind == 2)
                {
                    if (boss.PatternRow == 4)
                    {
                        if (boss.PatternTimer % 50 == 0)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(2, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 5, 0);
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(2, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 7, 0);
                        }
                    }
                    if (boss.PatternRow == 3)
                    {
                        // For Kind 2, PatternRow 3 means index 2 is running. With the 400-frame
                        // row from SpawnScheduled this fires at 400, 300, 200 and 100.
                        if (boss.PatternTimer % 100 == 0)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(2, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 34, 0, 9);
                        }
                    }
                }
                else if (boss.Kind == 3)
                {
                    if (boss.PatternRow == 4)
                    {
                        if (boss.PatternTimer % 50 == 0)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(2, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 5, 0);
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(2, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 7, 0);
                        }
                    }
                    if (boss.PatternRow == 5)
                    {
                        // The two Kind 3 row-5 checks share one period with offsets 0 and 130, so
                        // their pairs alternate every 130 frames. With the 500-frame row from
                        // SpawnScheduled, the offset-130 pair fires at 390 and 130 and the
                        // offset-0 pair at 260.
                        if (boss.PatternTimer % 260 == 0)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(7, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 35, 0, 6);
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(7, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 34, 0, 9);
                        }
                    }
                    if (boss.PatternRow == 5)
                    {
                        if (boss.PatternTimer % 260 == 130)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(11, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 36, 0, 7);
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(11, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 37, 0, 8);
                        }
                    }
                    if (boss.PatternRow == 2)
                    {
                        // Remainder 10 with a period of 80 means the 250-frame Kind 3 row from
                        // SpawnScheduled fires at 250, 170, 90 and 10.
                        if (boss.PatternTimer % 80 == 10)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(1, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 36, 0, 20);
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(1, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 37, 0, 21);
                        }
                    }
                }
                else if (boss.Kind == 4)
                {
                    if (boss.PatternRow == 4)
                    {
                        if (boss.PatternTimer % 50 == 0)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(3, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 5, 0);
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(3, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 7, 0);
                        }
                    }
                    if (boss.PatternRow == 5)
                    {
                        // Kind 4 uses a period of 200 with offsets 0 and 100. The 450-frame row
                        // from SpawnScheduled gives offset-0 pairs at 400 and 200 and offset-100
                        // pairs at 300 and 100.
                        if (boss.PatternTimer % 200 == 0)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(7, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 35, 0, 6);
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(7, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 34, 0, 9);
                        }
                    }
                    if (boss.PatternRow == 5)
                    {
                        if (boss.PatternTimer % 200 == 100)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(11, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 36, 0, 7);
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(11, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 37, 0, 8);
                        }
                    }
                    if (boss.PatternRow == 2)
                    {
                        if (boss.PatternTimer % 80 == 10)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(2, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 36, 0, 20);
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(2, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 37, 0, 21);
                        }
                    }
                    if (boss.PatternRow == 6)
                    {
                        // PatternRow 6 means index 5 is running, which only six-row tables reach.
                        // With the 800-frame row from SpawnScheduled this single spawn is tried
                        // every 10 frames, and each attempt also requires Lives below 11070.
                        if (boss.PatternTimer % 10 == 0)
                        {
                            if (_3DSTG.MainGame.Lives < 11070)
                            {
                                _3DSTG.MainGame.Spawner.SpawnTarget(_3DSTG.MainGame.Spawner.RandomSmallType(), 42, 0);
                            }
                        }
                    }
                }
                else if (boss.Kind == 5)
                {
                    if (boss.PatternRow == 4)
                    {
                        if (boss.PatternTimer % 50 == 0)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(4, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 5, 0);
                            _3DSTG.MainGame.Spawner.ScheduleSpawn(4, 10, _3DSTG.MainGame.Spawner.RandomSmallType(), 7, 0);
                        }
                    }
                    if (boss.PatternRow == 5)
                    {
                        // Kind 5's row-5 pairs use a period of 180 with offsets 0 and 90, so a
                        // pair fires every 90 frames. The second argument is 5 here, where Kinds 3
                        // and 4 pass 0.
                        if (boss.PatternTimer % 180 == 0)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(7, 5, _3DSTG.MainGame.Spawner.RandomSmallType(), 35, 0, 6);
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(7, 5, _3DSTG.MainGame.Spawner.RandomSmallType(), 34, 0, 22);
                        }
                    }
                    if (boss.PatternRow == 5)
                    {
                        if (boss.PatternTimer % 180 == 90)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(11, 5, _3DSTG.MainGame.Spawner.RandomSmallType(), 36, 0, 20);
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(11, 5, _3DSTG.MainGame.Spawner.RandomSmallType(), 37, 0, 8);
                        }
                    }
                    if (boss.PatternRow == 2)
                    {
                        if (boss.PatternTimer % 80 == 10)
                        {
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(3, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 36, 0, 20);
                            _3DSTG.MainGame.Spawner.ScheduleSpawnWithIndex(3, 0, _3DSTG.MainGame.Spawner.RandomSmallType(), 37, 0, 21);
                        }
                    }
                    if (boss.PatternRow == 6)
                    {
                        // A period of 6 makes this the densest volley: during a 300-frame row, as
                        // in every row of the SpawnWave table, it is tried 50 times. Each try is
                        // still gated by Lives.
                        if (boss.PatternTimer % 6 == 0)
                        {
                            if (_3DSTG.MainGame.Lives < 11070)
                            {
                                _3DSTG.MainGame.Spawner.SpawnTarget(_3DSTG.MainGame.Spawner.RandomSmallType(), 42, 0);
                            }
                        }
                    }
                }
            }
        }

        // 体力がある時は、攻撃
        if (boss.HitPoints > 0)
        {
            // SpawnEnemyPattern receives the whole boss, including the FirePattern loaded above.
            // It is called every frame while the boss has HitPoints, is not dying, and the debug
            // menu is closed.
            if (boss.DeathTimer == 0)
            {
                if (_3DSTG.MainGame.IsDebugMenuOpen == false)
                {
                    _3DSTG.MainGame.EnemyBullets.SpawnEnemyPattern(boss);
                }
            }
        }

        // In Normal mode, a Lives value from 12820 up to 12919 starts the 290-frame death sequence
        // even while HitPoints is above 0. DeathTimer is then nonzero, so the HitPoints block
        // below is skipped and no defeat flag is saved for that boss.
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal && boss.DeathTimer == 0)
        {
            if (_3DSTG.MainGame.Lives >= 12820)
            {
                if (_3DSTG.MainGame.Lives < 12920)
                {
                    boss.DeathTimer = 290;
                    _3DSTG.MainGame.Stage.CueDelay = 290;
                }
            }
        }

        // 体力が0になったら
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
        {
            if (boss.HitPoints <= 0)
            {
                if (boss.DeathTimer == 0)
                {
                    // The standard-mode death sequence lasts 290 frames. Stage.CueDelay is set to
                    // match, and that stops the scripted volleys above.
                    boss.DeathTimer = 290;
                    _3DSTG.MainGame.Stage.CueDelay = 290;
                    if (_3DSTG.MainGame.UseSavedSeed == false)
                    {
                        // 撃破フラグをtrueへ変更
                        if (_3DSTG.MainGame.Save.bossbeatflagshort[boss.Kind - 1] == false)
                        {
                            // Kind - 1 indexes the flag array, so Kind must lie in 1 to 5 on this
                            // path. Kind 0 would give index -1 and throw.
                            _3DSTG.MainGame.Save.bossbeatflagshort[boss.Kind - 1] = true;
                        }

                        // セーブデータの撃破数更新
                        int tempkillcount = 0;
                        // The count is rebuilt from all five flags rather than incremented, so
                        // beating the same Kind again leaves it unchanged. For example, flags set
                        // for Kinds 1 and 3 give 2.
                        if (_3DSTG.MainGame.Save.bossbeatflagshort[0])
                        {
                            tempkillcount++;
                        }
                        if (_3DSTG.MainGame.Save.bossbeatflagshort[1])
                        {
                            tempkillcount++;
                        }
                        if (_3DSTG.MainGame.Save.bossbeatflagshort[2])
                        {
                            tempkillcount++;
                        }
                        if (_3DSTG.MainGame.Save.bossbeatflagshort[3])
                        {
                            tempkillcount++;
                        }
                        if (_3DSTG.MainGame.Save.bossbeatflagshort[4])
                        {
                            tempkillcount++;
                        }

                        _3DSTG.MainGame.Save.jisseki[9] = tempkillcount;
                    }
                }
            }
        }
        else if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
        {
            if (boss.HitPoints <= 0)
            {
                if (boss.DeathTimer == 0)
                {
                    // Endless mode uses a 190-frame sequence, 100 frames shorter than in Normal
                    // mode, and Stage.CueDelay is set to the same value.
                    boss.DeathTimer = 190;
                    _3DSTG.MainGame.Stage.CueDelay = 190;

                    if (_3DSTG.MainGame.UseSavedSeed == false)
                    {
                        // Unlike Normal mode, the Endless flag is set only when Stage.CanScore is
                        // true and the Bombs limit below is met.
                        if (_3DSTG.MainGame.Stage.CanScore)
                        {
                            // The solo record is set only if the boss falls before Bombs reaches
                            // 500 + LevelInBlock * 100. For example, with LevelInBlock 2 the limit is 700.
                            if (_3DSTG.MainGame.Bombs < 500 + _3DSTG.MainGame.Stage.LevelInBlock * 100)
                            {
                                // trueへ時間内に変更
                                _3DSTG.MainGame.Save.bossbeatflaginfinite[boss.Kind - 1] = true;

                                // セーブデータの撃破数更新
                                int tempkillcount = 0;
                                if (_3DSTG.MainGame.Save.bossbeatflaginfinite[0])
                                {
                                    tempkillcount++;
                                }
                                if (_3DSTG.MainGame.Save.bossbeatflaginfinite[1])
                                {
                                    tempkillcount++;
                                }
                                if (_3DSTG.MainGame.Save.bossbeatflaginfinite[2])
                                {
                                    tempkillcount++;
                                }
                                if (_3DSTG.MainGame.Save.bossbeatflaginfinite[3])
                                {
                                    tempkillcount++;
                                }
                                if (_3DSTG.MainGame.Save.bossbeatflaginfinite[4])
                                {
                                    tempkillcount++;
                                }
                                _3DSTG.MainGame.Save.jisseki[20] = tempkillcount;
                            }
                        }
                    }
                }
            }
        }


        // ライトボス制限時間
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
        {
            // The timed exit starts at Bombs 1000 + LevelInBlock * 200, but only if the boss is still
            // alive, not already dying, and no exit is running.
            if (_3DSTG.MainGame.Bombs >= 1000 + _3DSTG.MainGame.Stage.LevelInBlock * 200)
            {
                if (boss.DeathTimer == 0)
                {
                    if (knockbackTimer == 0)
                    {
                        if (boss.HitPoints > 0)
                        {
                            // The exit lasts 200 frames. With LevelInBlock 1 it begins once Bombs
                            // reaches 1200.
                            knockbackTimer = 200;
                        }
                    }
                }
            }
        }

        if (knockbackTimer > 0)
        {
            knockbackTimer--;
            // Each step moves the boss 0.1 along X, so a full 200-step exit moves it 20 units.
            boss.Position.X += 0.1f;

            if (knockbackTimer <= 0)
            {
                // The exit frees the slot directly: no death sequence, no defeat flag and no drops
                // follow, and HitPoints is also set to 0.
                boss.HitPoints = 0;
                boss.InUse = 0;
            }
        }

        if (boss.DeathTimer > 0)
        {
            // The timer is decremented first, so a sequence set to 290 is first seen here as 289,
            // and its last frame sees 0.
            boss.DeathTimer--;

            // シーンによって、減速処理を変える
            if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
            {
                // These values rise as the sequence runs. In standard mode, ShakeFrames goes from (int)(10
                // * 0.02) = 0 at 290 to 6 at 0. Because of the int cast, the value steps instead
                // of changing smoothly.
                _3DSTG.MainGame.Camera.ShakeFrames = (int)((300 - boss.DeathTimer) * 0.02f);
                // CameraScale follows the same truncated curve as ShakeFrames, and SmoothFactor
                // uses 0.03 instead; for example, at DeathTimer 150 it is (int)(150 * 0.03) = 4.
                // In the other branch, starting from 190, ShakeFrames and CameraScale reach 5 at
                // the end and SmoothFactor reaches 7.
                _3DSTG.MainGame.Camera.CameraScale = (int)((300 - boss.DeathTimer) * 0.02f);
                _3DSTG.MainGame.Camera.SmoothFactor = (int)((300 - boss.DeathTimer) * 0.03f);
            }
            else
            {
                _3DSTG.MainGame.Camera.ShakeFrames = (int)((200 - boss.DeathTimer) * 0.025f);
                _3DSTG.MainGame.Camera.CameraScale = (int)((200 - boss.DeathTimer) * 0.025f);
                _3DSTG.MainGame.Camera.SmoothFactor = (int)((200 - boss.DeathTimer) * 0.035f);
            }
            // ZoomLevel and FovBlend are the boss's screen coordinates divided by 1280 and 720. A
            // boss projected at (640, 360) gives 0.5 for both.
            _3DSTG.MainGame.Camera.ZoomLevel = boss.ScreenPosition.X / 1280.0f;
            _3DSTG.MainGame.Camera.FovBlend = boss.ScreenPosition.Y / 720.0f;

            if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
            {
                // These post-processing values move by a fixed step on each frame of a Normal
                // sequence, and this method does not restore them. Over 290 frames the bloom
                // threshold falls by 0.58 and the base intensity by 0.87.
                _3DSTG.MainGame.CurrentBloomThreshold -= 0.002f;
                _3DSTG.MainGame.CurrentBloomIntensity += 0.002f;
                _3DSTG.MainGame.CurrentBaseIntensity -= 0.003f;

                _3DSTG.MainGame.CurrentBlurAmount += 0.002f;
                _3DSTG.MainGame.CurrentBloomSaturation += 0.002f;
            }

            // vibrationLeft is set differently at DeathTimer % 20 == 0 and at % 20 == 10, giving it a 0.2
            // step that flips every 10 frames.
            if (boss.DeathTimer % 20 == 0)
            {

                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
                {
                    // For example, in Normal mode both motors get 0.4 + 100 × 0.002 = 0.6 at
                    // DeathTimer 200. At 190 the right motor gets 0.62 and the left 0.82.
                    _3DSTG.MainGame.vibrationRight = 0.4f + ((300 - boss.DeathTimer) * 0.002f);
                    _3DSTG.MainGame.vibrationLeft = 0.4f + ((300 - boss.DeathTimer) * 0.002f);
                }
                else
                {
                    _3DSTG.MainGame.vibrationRight = 0.4f + ((200 - boss.DeathTimer) * 0.002f);
                    _3DSTG.MainGame.vibrationLeft = 0.4f + ((200 - boss.DeathTimer) * 0.002f);
                }
            }

            if (boss.DeathTimer % 20 == 10)
            {

                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
                {
                    _3DSTG.MainGame.vibrationRight = 0.4f + ((300 - boss.DeathTimer) * 0.002f);
                    _3DSTG.MainGame.vibrationLeft = 0.6f + ((300 - boss.DeathTimer) * 0.002f);
                }
                else
                {
                    _3DSTG.MainGame.vibrationRight = 0.4f + ((200 - boss.DeathTimer) * 0.002f);
                    _3DSTG.MainGame.vibrationLeft = 0.6f + ((200 - boss.DeathTimer) * 0.002f);
                }
            }

            // 爆発エフェクト
            if (_3DSTG.MainGame.Lives % ((int)(boss.DeathTimer * 0.1f) + 5) == 0)
            {
                _3DSTG.MainGame.ParticleEffects.SpawnExplosion(boss.Position, 100);
            }

            if (_3DSTG.MainGame.Lives % ((int)(boss.DeathTimer * 0.1f) + 5) == 3)
            {
                _3DSTG.MainGame.ParticleEffects.SpawnShockwave(boss.Position, 100);
            }

            // The emitter is moved to the boss each frame, so the cues below, which pass
            // soundManager.Emitter, play from the boss position.
            _3DSTG.MainGame.soundManager.SetEmitterPosition(boss.Position);

            // 断末魔ですー
            if (boss.DeathTimer < 200 && boss.DeathTimer > 30 && boss.DeathTimer % (boss.DeathTimer / 20 + 3) == 0)
            {
                // If NextFloat returns values from 0 up to but not including 1, the cast gives 0
                // to 10. Cases 7, 8 and 9 reuse the string ids of cases 0, 2 and 1, so those three
                // ids each have two cases.
                switch ((int)(_3DSTG.MainGame.NextFloat() * 10.99f))
                {
                    case 0:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634774), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 1:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634754), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 2:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634733), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 3:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634713), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 4:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634693), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 5:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634673), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 6:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634653), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 7:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634774), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 8:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634733), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 9:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634754), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;

                    case 10:
                        _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634633), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                        break;
                }
            }

            if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
            {
                // In both modes this cue plays 20 frames into the sequence: at 270 of 290 and at
                // 170 of 190.
                if (boss.DeathTimer == 270)
                {
                    _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634622), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                }
            }
            else
            {
                if (boss.DeathTimer == 170)
                {
                    _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634622), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                }
            }

            // Twenty frames before the slot is freed, two more cues play in either mode, and in
            // Endless mode the drops are spawned at the boss's screen position.
            if (boss.DeathTimer == 20)
            {
                _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634598), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);
                _3DSTG.MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576634584), _3DSTG.MainGame.soundManager.Listener, _3DSTG.MainGame.soundManager.Emitter);

                // ソロモードなら、回収アイテム追加
                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
                {
                    // Every Endless defeat gets this one drop with argument 5. Together with the
                    // extras below, StageNumber 100 gives six drops in all.
                    _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 5);

                    // Extra drops depend on StageNumber. Values of 30, 40, 80, 90, 130 and 140 add one, 50
                    // adds two, and 100 adds five different kinds.
                    if (_3DSTG.MainGame.Stage.StageNumber % 50 == 30 && _3DSTG.MainGame.Stage.StageNumber < 150)
                    {
                        _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 5);
                    }

                    if (_3DSTG.MainGame.Stage.StageNumber % 50 == 40 && _3DSTG.MainGame.Stage.StageNumber < 150)
                    {
                        _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 5);
                    }

                    if (_3DSTG.MainGame.Stage.StageNumber == 50)
                    {
                        _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 5);
                        _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 5);
                    }

                    if (_3DSTG.MainGame.Stage.StageNumber == 100)
                    {
                        _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 0);
                        _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 1);
                        _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 3);
                        _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 4);
                        _3DSTG.MainGame.GameEffects.FireProjectile(boss.ScreenPosition, 6);
                    }
                }
            }

            if (boss.DeathTimer < 250)
            {
                // Debris starts once DeathTimer is below 250. The gap shrinks from (int)(249 *
                // 0.02) + 2 = 6 down to 2.
                if (_3DSTG.MainGame.Lives % ((int)(boss.DeathTimer * 0.02f) + 2) == 0)
                {
                    // Each qualifying frame adds three Cloud and three Mountain particles
                    // (SpawnCount +6), one ParticleBurst2 script, and 18 Sky particles (SpawnCount
                    // +18). SpawnCount therefore rises by 24 per burst.
                    for (int i = 0; i < 3; i++)
                    {
                        _3DSTG.MainGame.CloudLayer.AddParticle(boss.Position, new Vector3(0f, 0f, 0f));
                        _3DSTG.MainGame.MountainLayer.AddParticle(boss.Position, new Vector3(0f, 0f, 0f));
                        _3DSTG.MainGame.SpawnCount += 2;
                    }

                    _3DSTG.MainGame.Scripts.Add(
                        new ParticleBurst2(_3DSTG.MainGame.CloudLayer, _3DSTG.MainGame.MountainLayer, _3DSTG.MainGame.HillLayer, boss.Position, 1));

                    for (int j = 0; j < 18; j++)
                    {
                        _3DSTG.MainGame.SkyLayer.AddParticle(boss.Position, new Vector3(0f, 0f, 0f));
                        _3DSTG.MainGame.SpawnCount++;
                    }
                }
            }

            if (boss.DeathTimer == 0)
            {
                // 倍率テキスト表示
                if (_3DSTG.MainGame.Save.showlasermultiplier && _3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
                {
                    // The Segments scan has no upper limit, like the marker scans, so an entry
                    // with Index 0 must exist.
                    int i = 0;
                    while (_3DSTG.MainGame.ParticleEffects.Segments[i].Index != 0)
                    {
                        i++;
                    }

                    _3DSTG.MainGame.ParticleEffects.Segments[i].Index = 60;
                    // Count takes Tempo truncated to an int, the same value that scales the
                    // scatter below.
                    _3DSTG.MainGame.ParticleEffects.Segments[i].Count = (int)_3DSTG.MainGame.Stage.Tempo;
                    // The text is scattered around the boss by noise scaled by Tempo, so a larger
                    // multiplier spreads wider. X is also shifted by -2.
                    _3DSTG.MainGame.ParticleEffects.Segments[i].Start.X = -2.0f + boss.Position.X + (_3DSTG.MainGame.NextNoise() - 0.5f) * (int)_3DSTG.MainGame.Stage.Tempo * 0.3f;
                    _3DSTG.MainGame.ParticleEffects.Segments[i].Start.Y = boss.Position.Y + (_3DSTG.MainGame.NextNoise() - 0.5f) * (int)_3DSTG.MainGame.Stage.Tempo * 0.7f;
                    _3DSTG.MainGame.ParticleEffects.Segments[i].Start.Z = boss.Position.Z + (_3DSTG.MainGame.NextNoise() - 0.5f) * (int)_3DSTG.MainGame.Stage.Tempo * 0.7f;
                }

                // InUse 0 returns the slot to the free pool and stops DrawAll from drawing it. The
                // other fields stay as they are until the next spawn overwrites them.
                boss.InUse = 0;
            }
        }
    }

    /// <summary>
    /// 敵1体分の描画関数
    /// </summary>
    /// <param name="boss"></param>
    /// <param name="time"></param>
    /// <param name="graphicsDevice"></param>
    public void DrawEnemy(Enemy boss, TimeSpan time, GraphicsDevice graphicsDevice)
    {
        // This repeats DrawAll's check, so the method can also be called on its own for any slot.
        if (boss.InUse > 0)
        {
            // The blend state is opaque One/Zero unless the fade-in below replaces it.
            graphicsDevice.RenderState.AlphaBlendOperation = BlendFunction.Add;
            graphicsDevice.RenderState.SourceBlend = Blend.One;
            graphicsDevice.RenderState.DestinationBlend = Blend.Zero;

            // For the first 90 frames after spawning, the blend factor follows sin(Age >> 1) in
            // degrees, which covers 0 to 44 degrees as the boss fades in.
            if (boss.Age < 90)
            {
                // αブレンドを有効に
                graphicsDevice.RenderState.AlphaBlendEnable = true;

                // ブレンドファクターを使った合成に設定
                graphicsDevice.RenderState.BlendFunction = BlendFunction.Add;
                // Kinds other than 4 and 5 keep BlendFactor for the source and SourceAlpha for the
                // destination. The two overrides below switch the source weight to
                // InverseBlendFactor, which falls as the factor rises.
                graphicsDevice.RenderState.SourceBlend = Blend.BlendFactor;
                graphicsDevice.RenderState.DestinationBlend = Blend.SourceAlpha;

                if (boss.Kind == 4)
                {
                    graphicsDevice.RenderState.SourceBlend = Blend.InverseBlendFactor;
                    graphicsDevice.RenderState.DestinationBlend = Blend.SourceColor;
                }

                if (boss.Kind == 5)
                {
                    graphicsDevice.RenderState.SourceBlend = Blend.InverseBlendFactor;
                    graphicsDevice.RenderState.DestinationBlend = Blend.SourceAlpha;
                }

                // Age is halved by the shift, so Age 60 gives an angle of 30 and Age 89 gives 44,
                // and the same value fills all four channels. Age stops advancing while the debug
                // menu is open, so the fade pauses with it.
                graphicsDevice.RenderState.BlendFactor = new Color((float)_3DSTG.MainGame.SinDegreesInt(boss.Age >> 1), (float)_3DSTG.MainGame.SinDegreesInt(boss.Age >> 1), (float)_3DSTG.MainGame.SinDegreesInt(boss.Age >> 1), (float)_3DSTG.MainGame.SinDegreesInt(boss.Age >> 1));
            }

            _3DSTG.MainGame.EffectRenderer.SetWorld(Microsoft.Xna.Framework.Matrix.Identity);
            _3DSTG.MainGame.EffectRenderer.SetReflected(false);
            // The draw runs under whichever blend state was chosen above. The opaque One/Zero pair
            // applies once Age reaches 90.
            _3DSTG.MainGame.EffectRenderer.DrawTrailModel(currentModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.LightViewMatrix, graphicsDevice, time);

            // αブレンドを不許可にする
            graphicsDevice.RenderState.AlphaBlendEnable = false;
        }
    }
}
