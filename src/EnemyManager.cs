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
        // Slot 0 means no timed exit is running. A value above zero is counted down in
        // UpdateEnemy, and the boss is removed when it reaches zero.
        knockbackTimer = 0;
        for (int i = 0; i < 3; i++)
        {
            // Exactly three slots are created here. Every loop in this class assumes indices 0 to
            // 2 are filled and never null.
            enemies[i] = new Enemy();
        }
    }


    /// <summary>
    /// Xファイルのロード関数
    /// </summary>
    /// <param name="content"></param>
    public void LoadModels(ContentManager content)
    {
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
        // hajika 0 marks a slot as free. The spawn functions pick the first slot whose hajika is
        // 0.
        for (int i = 0; i < 3; i++)
        {
            enemies[i].hajika = 0;
            enemies[i].damagecount = 0;
            enemies[i].count2 = 0;
            enemies[i].kateikeiki = 0;
            enemies[i].paletteno = 0;
            enemies[i].explodecount = 0;

            // All 40 entries are cleared here. The spawn functions later fill the same 40 entries
            // with 100.
            for (int j = 0; j < 40; j++)
            {
                enemies[i].damagecountx2[j] = 0;
            }

            enemies[i].lastscreentime = TimeSpan.Parse(StringTable.GetString(-1576634946));
            enemies[i].enemypos = new Vector3(0f, 0f, 0f);
            enemies[i].enemypost = new Vector3(0f, 0f, 0f);
            enemies[i].encountenemypost = new Vector2(0f, 0f);

            enemies[i].dpos = new Vector3(0f, 0f, 0f);
            enemies[i].dpost = new Vector3(0f, 0f, 0f);

            enemies[i].superarmor = 0;

            enemies[i].targettime = 0;
            enemies[i].patterncount = 0;
            enemies[i].prepareattackpatterncount = 0;
            enemies[i].currentattackpattern = 0;
            enemies[i].kaiten = 0.0f;

            enemies[i].prepareattackpatterncount = 0;
            enemies[i].targettime = 0;
            enemies[i].currentattackpattern = 0;
            enemies[i].countmuteki = 0;

            // The whole 10 by 10 pattern table is cleared. A spawn then overwrites only the rows
            // it uses and ends them with a row whose duration is 0.
            for (int j = 0; j < 10 ; j++)
            {
                for (int k = 0; k < 10; k++)
                {
                    enemies[i].attackpattern[j, k] = 0;
                }
            }
        }
        // The exit countdown is shared by all bosses, so it is cleared once here rather than per
        // slot.
        knockbackTimer = 0;
    }

    /// <summary>
    /// 決められたタイミングでボスを出現させる関数
    /// </summary>
    public void SpawnScheduled()
    {
        // A scheduled boss appears only when ScoreDisplayMode is 0, the preset is ENDOFMODE7 and
        // Bombs is exactly 100.
        if (_3DSTG.MainGame.ScoreDisplayMode == 0)
        {
            if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.ENDOFMODE7)
            {
                if (_3DSTG.MainGame.Bombs < 100)
                {
                    // Bombs % 15 == 0 with 20 < Bombs < 100 triggers this at Bombs 30, 45, 60, 75
                    // and 90.
                    if (_3DSTG.MainGame.Bombs % 15 == 0)
                    {
                        if (_3DSTG.MainGame.Bombs < 100)
                        {
                            if (_3DSTG.MainGame.Bombs > 20)
                            {
                                int i = 0;
                                // The first entry whose ef is 0 is free. Setting ef to a nonzero
                                // value below claims that entry.
                                while (_3DSTG.MainGame.bar.ep[i].ef != 0)
                                {
                                    i++;
                                }
                                _3DSTG.MainGame.bar.ep[i].ee = new Vector3(980, 360, 0);
                                _3DSTG.MainGame.bar.ep[i].eh = 0;
                                _3DSTG.MainGame.bar.ep[i].ef = 85;
                                _3DSTG.MainGame.bar.ep[i].eg = 1;
                            }
                        }
                    }
                }
            }


            if (_3DSTG.MainGame.ActivePreset == _3DSTG.MainGame.MenuKind.ENDOFMODE7)
            {
                if (_3DSTG.MainGame.Bombs == 100)
                {
                    // The model is picked from Input2.ahg in the range 1 to 4. Any other value
                    // keeps the previous currentModel.
                    switch (_3DSTG.MainGame.Input2.ahg)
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
                    // The first slot with hajika 0 is taken. The loop has no upper limit, so at
                    // least one of the three slots must be free before calling this.
                    while (enemies[i].hajika != 0)
                    {
                        i++;
                    }
                    enemies[i].hajika = 1;
                    // Health is row ahg, column 0 of fe. SpawnWave reads row palleteno + 5
                    // instead, so the two spawn paths use different rows of the same table.
                    enemies[i].damagecount = _3DSTG.MainGame.BannedWords.fe[_3DSTG.MainGame.Input2.ahg, 0];

                    enemies[i].count2 = 0;
                    enemies[i].kateikeiki = 0;

                    // The boss starts at X 10. Its per-frame offset encountenemypost is zeroed so
                    // it stays in place until something else moves it.
                    enemies[i].enemypos.X = 10.0f;
                    enemies[i].enemypos.Y = 0.0f;

                    enemies[i].encountenemypost.Y = 0.0f;
                    enemies[i].encountenemypost.X = 0.0f;

                    enemies[i].paletteno = _3DSTG.MainGame.Input2.ahg;
                    // Clearing targettime and currentattackpattern makes the first UpdateEnemy
                    // call load row 0 of the pattern table straight away.
                    enemies[i].targettime = 0;
                    enemies[i].prepareattackpatterncount = 0;
                    enemies[i].currentattackpattern = 0;

                    // ここから時間指定の行動パターン

                    switch (_3DSTG.MainGame.Input2.ahg)
                    {
                        case 1:
                            // Each row holds a duration in frames in column 0 and a pattern number
                            // in column 1. A row with duration 0 ends the list. For example, case
                            // 1 runs 600, 300, 400, 800 and 800 frames, then wraps to row 0.
                            enemies[i].attackpattern[0, 0] = 600;
                            enemies[i].attackpattern[0, 1] = 31;
                            enemies[i].attackpattern[1, 0] = 300;
                            enemies[i].attackpattern[1, 1] = 23;
                            enemies[i].attackpattern[2, 0] = 400;
                            enemies[i].attackpattern[2, 1] = 27;
                            enemies[i].attackpattern[3, 0] = 800;
                            enemies[i].attackpattern[3, 1] = 28;
                            enemies[i].attackpattern[4, 0] = 800;
                            enemies[i].attackpattern[4, 1] = 32;
                            // This terminator row is what makes UpdateEnemy wrap back to row 0.
                            enemies[i].attackpattern[5, 0] = 0;
                            break;

                        case 2:
                            enemies[i].attackpattern[0, 0] = 600;
                            enemies[i].attackpattern[0, 1] = 31;
                            enemies[i].attackpattern[1, 0] = 300;
                            enemies[i].attackpattern[1, 1] = 23;
                            enemies[i].attackpattern[2, 0] = 400;
                            enemies[i].attackpattern[2, 1] = 27;
                            enemies[i].attackpattern[3, 0] = 800;
                            enemies[i].attackpattern[3, 1] = 28;
                            enemies[i].attackpattern[4, 0] = 800;
                            enemies[i].attackpattern[4, 1] = 32;
                            enemies[i].attackpattern[5, 0] = 0;
                            break;

                        case 3:
                            enemies[i].attackpattern[0, 0] = 400;
                            enemies[i].attackpattern[0, 1] = 31;
                            enemies[i].attackpattern[1, 0] = 250;
                            enemies[i].attackpattern[1, 1] = 23;
                            enemies[i].attackpattern[2, 0] = 500;
                            enemies[i].attackpattern[2, 1] = 24;
                            enemies[i].attackpattern[3, 0] = 500;
                            enemies[i].attackpattern[3, 1] = 28;
                            enemies[i].attackpattern[4, 0] = 500;
                            enemies[i].attackpattern[4, 1] = 29;
                            enemies[i].attackpattern[5, 0] = 800;
                            enemies[i].attackpattern[5, 1] = 33;
                            enemies[i].attackpattern[6, 0] = 0;
                            break;

                        case 4:
                            enemies[i].attackpattern[0, 0] = 500;
                            enemies[i].attackpattern[0, 1] = 32;
                            enemies[i].attackpattern[1, 0] = 250;
                            enemies[i].attackpattern[1, 1] = 23;
                            enemies[i].attackpattern[2, 0] = 500;
                            enemies[i].attackpattern[2, 1] = 25;
                            enemies[i].attackpattern[3, 0] = 450;
                            enemies[i].attackpattern[3, 1] = 28;
                            enemies[i].attackpattern[4, 0] = 450;
                            enemies[i].attackpattern[4, 1] = 29;
                            enemies[i].attackpattern[5, 0] = 800;
                            enemies[i].attackpattern[5, 1] = 33;
                            enemies[i].attackpattern[6, 0] = 0;
                            break;

                        case 5:
                            enemies[i].attackpattern[0, 0] = 500;
                            enemies[i].attackpattern[0, 1] = 32;
                            enemies[i].attackpattern[1, 0] = 250;
                            enemies[i].attackpattern[1, 1] = 23;
                            enemies[i].attackpattern[2, 0] = 500;
                            enemies[i].attackpattern[2, 1] = 25;
                            enemies[i].attackpattern[3, 0] = 450;
                            enemies[i].attackpattern[3, 1] = 28;
                            enemies[i].attackpattern[4, 0] = 450;
                            enemies[i].attackpattern[4, 1] = 29;
                            enemies[i].attackpattern[5, 0] = 800;
                            enemies[i].attackpattern[5, 1] = 33;
                            enemies[i].attackpattern[6, 0] = 0;
                            break;
                    }

                    // All 40 entries are set to 100 when a boss spawns, in both spawn paths.
                    for (int j = 0; j < 40; j++)
                    {
                        enemies[i].damagecountx2[j] = 100;
                    }

                    // The screen position is computed now so the text entries below can be placed
                    // at the boss on its first frame.
                    enemies[i].enemypost
                        = _3DSTG.MainGame.Camera.anv.Project(enemies[i].enemypos, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.ant);

                    // 撃破文字
                    int k = 0;
                    // Two entries are claimed in turn. Each search restarts at 0 and skips the
                    // entry just marked nonzero, so the two never share an entry.
                    while (_3DSTG.MainGame.bar.ep[k].ef != 0)
                    {
                        k++;
                    }
                    _3DSTG.MainGame.bar.ep[k].ee = enemies[i].enemypost;
                    _3DSTG.MainGame.bar.ep[k].eh = 0.0f;
                    _3DSTG.MainGame.bar.ep[k].ef = 85;
                    _3DSTG.MainGame.bar.ep[k].eg = 1;

                    // 敵名
                    k = 0;
                    while (_3DSTG.MainGame.bar.ep[k].ef != 0)
                    {
                        k++;
                    }
                    _3DSTG.MainGame.bar.ep[k].ee = enemies[i].enemypost;
                    _3DSTG.MainGame.bar.ep[k].eh = 0.0f;
                    // This entry uses ef 90 and eg 10, while the one above uses ef 85 and eg 1.
                    _3DSTG.MainGame.bar.ep[k].ef = 90;
                    _3DSTG.MainGame.bar.ep[k].eg = 10;
                }
            }
        }
    }

    // 指定パレットのボスを出現させる
    public void SpawnWave(int palleteno)
    {
        // palleteno 1 to 4 selects the model. For 5 or any other value, the previous currentModel
        // is reused.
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
        while (enemies[i].hajika != 0)
        {
            i++;
        }
        enemies[i].hajika = 1;
        // Health comes from row palleteno + 5 of fe, whereas SpawnScheduled uses row ahg.
        enemies[i].damagecount = _3DSTG.MainGame.BannedWords.fe[palleteno + 5, 0];

        enemies[i].count2 = 0;
        enemies[i].kateikeiki = 0;

        enemies[i].enemypos.X = 10.0f;
        enemies[i].enemypos.Y = 0.0f;

        enemies[i].encountenemypost.Y = 0.0f;
        enemies[i].encountenemypost.X = 0.0f;

        enemies[i].paletteno = palleteno;
        enemies[i].targettime = 0;
        enemies[i].prepareattackpatterncount = 0;
        enemies[i].currentattackpattern = 0;

        // ここから時間指定の行動パターン

        switch (palleteno)
        {
            case 1:
                {
                    int[] tempcount = new int[4];
                    // The shuffled order assigns each fixed attack to a random row among 0 to 3.
                    // The terminator always sits at row 4, right after the shuffled rows.
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(4);
                    enemies[i].attackpattern[tempcount[0], 0] = 300;
                    enemies[i].attackpattern[tempcount[0], 1] = 31;
                    enemies[i].attackpattern[tempcount[1], 0] = 300;
                    enemies[i].attackpattern[tempcount[1], 1] = 23;
                    enemies[i].attackpattern[tempcount[2], 0] = 300;
                    enemies[i].attackpattern[tempcount[2], 1] = 27;
                    enemies[i].attackpattern[tempcount[3], 0] = 300;
                    enemies[i].attackpattern[tempcount[3], 1] = 32;
                    // Row 4 has duration 0 and ends the list. Four shuffled rows are followed by
                    // this terminator.
                    enemies[i].attackpattern[4, 0] = 0;
                }
                break;

            case 2:
                {
                    int[] tempcount = new int[4];
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(4);
                    enemies[i].attackpattern[tempcount[0], 0] = 300;
                    enemies[i].attackpattern[tempcount[0], 1] = 34;
                    enemies[i].attackpattern[tempcount[1], 0] = 300;
                    enemies[i].attackpattern[tempcount[1], 1] = 23;
                    enemies[i].attackpattern[tempcount[2], 0] = 300;
                    enemies[i].attackpattern[tempcount[2], 1] = 36;
                    enemies[i].attackpattern[tempcount[3], 0] = 300;
                    enemies[i].attackpattern[tempcount[3], 1] = 32;
                    enemies[i].attackpattern[4, 0] = 0;
                }
                break;

            case 3:
                {
                    int[] tempcount = new int[5];
                    // This case has five shuffled rows (0 to 4), so the terminator moves to row 5.
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(5);
                    enemies[i].attackpattern[tempcount[0], 0] = 300;
                    enemies[i].attackpattern[tempcount[0], 1] = 31;
                    enemies[i].attackpattern[tempcount[1], 0] = 300;
                    enemies[i].attackpattern[tempcount[1], 1] = 34;
                    enemies[i].attackpattern[tempcount[2], 0] = 300;
                    enemies[i].attackpattern[tempcount[2], 1] = 24;
                    enemies[i].attackpattern[tempcount[3], 0] = 300;
                    enemies[i].attackpattern[tempcount[3], 1] = 28;
                    enemies[i].attackpattern[tempcount[4], 0] = 200;
                    enemies[i].attackpattern[tempcount[4], 1] = 30;
                    enemies[i].attackpattern[5, 0] = 0;
                }
                break;

            case 4:
                {
                    int[] tempcount = new int[5];
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(5);
                    enemies[i].attackpattern[tempcount[0], 0] = 300;
                    enemies[i].attackpattern[tempcount[0], 1] = 36;
                    enemies[i].attackpattern[tempcount[1], 0] = 300;
                    enemies[i].attackpattern[tempcount[1], 1] = 23;
                    enemies[i].attackpattern[tempcount[2], 0] = 300;
                    enemies[i].attackpattern[tempcount[2], 1] = 25;
                    enemies[i].attackpattern[tempcount[3], 0] = 300;
                    enemies[i].attackpattern[tempcount[3], 1] = 35;
                    enemies[i].attackpattern[tempcount[4], 0] = 400;
                    enemies[i].attackpattern[tempcount[4], 1] = 30;
                    enemies[i].attackpattern[5, 0] = 0;
                }
                break;

            case 5:
                {
                    int[] tempcount = new int[6];
                    // This case has six shuffled rows (0 to 5), so the terminator is at row 6.
                    tempcount = _3DSTG.MainGame.CreateShuffledOrder(6);
                    enemies[i].attackpattern[tempcount[0], 0] = 300;
                    enemies[i].attackpattern[tempcount[0], 1] = 30;
                    enemies[i].attackpattern[tempcount[1], 0] = 300;
                    enemies[i].attackpattern[tempcount[1], 1] = 37;
                    enemies[i].attackpattern[tempcount[2], 0] = 300;
                    enemies[i].attackpattern[tempcount[2], 1] = 25;
                    enemies[i].attackpattern[tempcount[3], 0] = 300;
                    enemies[i].attackpattern[tempcount[3], 1] = 28;
                    enemies[i].attackpattern[tempcount[4], 0] = 300;
                    enemies[i].attackpattern[tempcount[4], 1] = 35;
                    enemies[i].attackpattern[tempcount[5], 0] = 300;
                    enemies[i].attackpattern[tempcount[5], 1] = 33;
                    enemies[i].attackpattern[6, 0] = 0;
                }
                break;
        }

        for (int j = 0; j < 40; j++)
        {
            enemies[i].damagecountx2[j] = 100;
        }

        enemies[i].enemypost
            = _3DSTG.MainGame.Camera.anv.Project(enemies[i].enemypos, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.ant);

        // 撃破文字
        int k = 0;
        while (_3DSTG.MainGame.bar.ep[k].ef != 0)
        {
            k++;
        }
        _3DSTG.MainGame.bar.ep[k].ee = enemies[i].enemypost;
        _3DSTG.MainGame.bar.ep[k].eh = 0.0f;
        _3DSTG.MainGame.bar.ep[k].ef = 85;
        _3DSTG.MainGame.bar.ep[k].eg = 1;

        // 敵名
        k = 0;
        while (_3DSTG.MainGame.bar.ep[k].ef != 0)
        {
            k++;
        }
        _3DSTG.MainGame.bar.ep[k].ee = enemies[i].enemypost;
        _3DSTG.MainGame.bar.ep[k].eh = 0.0f;
        _3DSTG.MainGame.bar.ep[k].ef = 90;
        _3DSTG.MainGame.bar.ep[k].eg = 10;
    }

    /// <summary>
    /// 敵の演算関数
    /// </summary>
    public void UpdateAll()
    {
        // Only slots with hajika above 0 are updated. A boss whose death sequence finishes sets
        // hajika to 0 and drops out here.
        for (int i = 0; i < 3; i++)
        {
            if (enemies[i].hajika > 0)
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
        for (int i = 0; i < 3; i++)
        {
            if (enemies[i].hajika > 0)
            {
                DrawEnemy(enemies[i], time, graphicsDevice);
            }
        }
    }

    /// <summary>
    /// 敵1体分の演算関数
    /// </summary>
    /// <param name="barrier"></param>
    public void UpdateEnemy(Enemy barrier)
    {
        // 追加エフェクト用カウント
        if (_3DSTG.MainGame.IsPaused2 == false)
        {
            // count2 stops advancing while IsPaused2 is set. It drives the fade-in in DrawEnemy.
            barrier.count2++;
        }

        // encountenemypost is added to the position every frame as a velocity, and it is not
        // scaled by elapsed time.
        barrier.enemypos.X += barrier.encountenemypost.X;
        barrier.enemypos.Y += barrier.encountenemypost.Y;

        // countmuteki runs down only while IsPaused is false, which is a different flag from the
        // one gating count2.
        if (barrier.countmuteki > 0)
        {
            if (_3DSTG.MainGame.IsPaused == false)
            {
                barrier.countmuteki--;
            }
        }

        // 敵の画面座標を計算
        barrier.enemypost
            = _3DSTG.MainGame.Camera.anv.Project(barrier.enemypos, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.ant);


        // Contact is checked only while EffectPool.ajn is 0. A hit sets ajn to 5, which blocks
        // further hits until something else clears it.
        if (_3DSTG.MainGame.EffectPool.ajn == 0)
        {
            // 敵と自機の当たり判定
            if (Vector3.Distance(barrier.enemypost, _3DSTG.MainGame.EffectPool.aji) < _3DSTG.MainGame.BannedWords.fe[barrier.paletteno, 2] && barrier.damagecount > 0)
            {
                // ソロモード時エネミゲージ減算処理
                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.SOLOMODE)
                {
                    _3DSTG.MainGame.EffectPool.ajk--;
                }

                _3DSTG.MainGame.EffectPool.ajn = 5;
                _3DSTG.MainGame.Input2.ahr = 5;

                // Both values are floored at 0 after being reduced. For example, an ahh of 30
                // becomes 0, not -20.
                _3DSTG.MainGame.Input2.ahh -= 50;
                if (_3DSTG.MainGame.Input2.ahh < 0)
                {
                    _3DSTG.MainGame.Input2.ahh = 0;
                }

                _3DSTG.MainGame.Input2.aho -= 20;
                if (_3DSTG.MainGame.Input2.aho < 0)
                {
                    _3DSTG.MainGame.Input2.aho = 0;
                }

                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.STANDARDMODE)
                {
                    _3DSTG.MainGame.Levels.sg(0);
                }

                // The 100 is taken only when ahu is below 10000, so values at or above 10000 are
                // left untouched. The clamp below then keeps the result from going negative.
                if (_3DSTG.MainGame.Input2.ahu < 10000)
                {
                    _3DSTG.MainGame.Input2.ahu -= 100;
                }
                if (_3DSTG.MainGame.Input2.ahu < 0)
                {
                    _3DSTG.MainGame.Input2.ahu = 0;
                }
                
                _3DSTG.MainGame.Input2.ahq++;

                _3DSTG.MainGame.soundManager.uu = true;

                // ダメージ煙、爆発エフェクト
                _3DSTG.MainGame.bar.er(_3DSTG.MainGame.EffectPool.ajo, 10);
                
                // 被弾回数を記録
                if (_3DSTG.MainGame.UseSavedSeed == false)
                {
                    _3DSTG.MainGame.Save.hidan++;
                }

                _3DSTG.MainGame.ayc = 1.0f;
                _3DSTG.MainGame.Camera.anm = 5;
                _3DSTG.MainGame.Camera.ann = 0.5f;
            }
        }

        // dpos is placed 10 units along -X from EffectPool.ajo.
        barrier.dpos = _3DSTG.MainGame.EffectPool.ajo - new Vector3(10f, 0f, 0f);

        if (barrier.targettime > 0)
        {
            // targettime counts down only while IsPaused2 is false, so pausing freezes the attack
            // schedule.
            if (_3DSTG.MainGame.IsPaused2 == false)
            {
                barrier.targettime--;
            }
        }

        // ソロモード時おかわり防止
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.SOLOMODE)
        {
            // In solo mode, a countdown that reaches 60 is cut to 0, so each row ends 60 frames
            // early and the next row loads in the same frame.
            if (barrier.targettime == 60)
            {
                barrier.targettime = 0;
            }
        }

        if (barrier.targettime == 0)
        {
            // The next row is loaded before the index is advanced. Because of this,
            // currentattackpattern == N in the checks below means row N-1 is running.
            barrier.targettime = barrier.attackpattern[barrier.currentattackpattern, 0];
            barrier.prepareattackpatterncount = barrier.attackpattern[barrier.currentattackpattern, 1];

            barrier.currentattackpattern++;

            // 終端まで行ったら初期化
            if (barrier.targettime == 0)
            {
                barrier.currentattackpattern = 0;
            }
        }

        // 敵の攻撃パターン
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.STANDARDMODE)
        {
            // Scripted volleys fire only in standard mode while no death sequence is running
            // (Input2.aic is 0).
            if (_3DSTG.MainGame.Input2.aic == 0)
            {
                if (barrier.paletteno == 1)
                {
                    if (barrier.currentattackpattern == 4)
                    {
                        // This checks targettime as it counts down. For example, a 300-frame row
                        // with % 50 fires at 300, 250, 200 and so on down to 50, and at 0 during
                        // the frame it ends.
                        if (barrier.targettime % 50 == 0)
                        {
                            _3DSTG.MainGame.Level.ju(1, 10, _3DSTG.MainGame.Level.bhz(), 5, 0);
                            _3DSTG.MainGame.Level.ju(1, 10, _3DSTG.MainGame.Level.bhz(), 7, 0);
                        }
                    }
                }
                else if (barrier.paletteno == 2)
                {
                    if (barrier.currentattackpattern == 4)
                    {
                        if (barrier.targettime % 50 == 0)
                        {
                            _3DSTG.MainGame.Level.ju(2, 10, _3DSTG.MainGame.Level.bhz(), 5, 0);
                            _3DSTG.MainGame.Level.ju(2, 10, _3DSTG.MainGame.Level.bhz(), 7, 0);
                        }
                    }
                    if (barrier.currentattackpattern == 3)
                    {
                        if (barrier.targettime % 100 == 0)
                        {
                            _3DSTG.MainGame.Level.jt(2, 0, _3DSTG.MainGame.Level.bhz(), 34, 0, 9);
                        }
                    }
                }
                else if (barrier.paletteno == 3)
                {
                    if (barrier.currentattackpattern == 4)
                    {
                        if (barrier.targettime % 50 == 0)
                        {
                            _3DSTG.MainGame.Level.ju(2, 10, _3DSTG.MainGame.Level.bhz(), 5, 0);
                            _3DSTG.MainGame.Level.ju(2, 10, _3DSTG.MainGame.Level.bhz(), 7, 0);
                        }
                    }
                    if (barrier.currentattackpattern == 5)
                    {
                        // The two % 260 checks alternate two volley pairs, 130 frames apart,
                        // during row 4.
                        if (barrier.targettime % 260 == 0)
                        {
                            _3DSTG.MainGame.Level.jt(7, 0, _3DSTG.MainGame.Level.bhz(), 35, 0, 6);
                            _3DSTG.MainGame.Level.jt(7, 0, _3DSTG.MainGame.Level.bhz(), 34, 0, 9);
                        }
                    }
                    if (barrier.currentattackpattern == 5)
                    {
                        if (barrier.targettime % 260 == 130)
                        {
                            _3DSTG.MainGame.Level.jt(11, 0, _3DSTG.MainGame.Level.bhz(), 36, 0, 7);
                            _3DSTG.MainGame.Level.jt(11, 0, _3DSTG.MainGame.Level.bhz(), 37, 0, 8);
                        }
                    }
                    if (barrier.currentattackpattern == 2)
                    {
                        if (barrier.targettime % 80 == 10)
                        {
                            _3DSTG.MainGame.Level.jt(1, 0, _3DSTG.MainGame.Level.bhz(), 36, 0, 20);
                            _3DSTG.MainGame.Level.jt(1, 0, _3DSTG.MainGame.Level.bhz(), 37, 0, 21);
                        }
                    }
                }
                else if (barrier.paletteno == 4)
                {
                    if (barrier.currentattackpattern == 4)
                    {
                        if (barrier.targettime % 50 == 0)
                        {
                            _3DSTG.MainGame.Level.ju(3, 10, _3DSTG.MainGame.Level.bhz(), 5, 0);
                            _3DSTG.MainGame.Level.ju(3, 10, _3DSTG.MainGame.Level.bhz(), 7, 0);
                        }
                    }
                    if (barrier.currentattackpattern == 5)
                    {
                        if (barrier.targettime % 200 == 0)
                        {
                            _3DSTG.MainGame.Level.jt(7, 0, _3DSTG.MainGame.Level.bhz(), 35, 0, 6);
                            _3DSTG.MainGame.Level.jt(7, 0, _3DSTG.MainGame.Level.bhz(), 34, 0, 9);
                        }
                    }
                    if (barrier.currentattackpattern == 5)
                    {
                        if (barrier.targettime % 200 == 100)
                        {
                            _3DSTG.MainGame.Level.jt(11, 0, _3DSTG.MainGame.Level.bhz(), 36, 0, 7);
                            _3DSTG.MainGame.Level.jt(11, 0, _3DSTG.MainGame.Level.bhz(), 37, 0, 8);
                        }
                    }
                    if (barrier.currentattackpattern == 2)
                    {
                        if (barrier.targettime % 80 == 10)
                        {
                            _3DSTG.MainGame.Level.jt(2, 0, _3DSTG.MainGame.Level.bhz(), 36, 0, 20);
                            _3DSTG.MainGame.Level.jt(2, 0, _3DSTG.MainGame.Level.bhz(), 37, 0, 21);
                        }
                    }
                    if (barrier.currentattackpattern == 6)
                    {
                        if (barrier.targettime % 10 == 0)
                        {
                            // This volley fires only while Lives is below 11070.
                            if (_3DSTG.MainGame.Lives < 11070)
                            {
                                _3DSTG.MainGame.Level.jt(_3DSTG.MainGame.Level.bhz(), 42, 0);
                            }
                        }
                    }
                }
                else if (barrier.paletteno == 5)
                {
                    if (barrier.currentattackpattern == 4)
                    {
                        if (barrier.targettime % 50 == 0)
                        {
                            _3DSTG.MainGame.Level.ju(4, 10, _3DSTG.MainGame.Level.bhz(), 5, 0);
                            _3DSTG.MainGame.Level.ju(4, 10, _3DSTG.MainGame.Level.bhz(), 7, 0);
                        }
                    }
                    if (barrier.currentattackpattern == 5)
                    {
                        if (barrier.targettime % 180 == 0)
                        {
                            _3DSTG.MainGame.Level.jt(7, 5, _3DSTG.MainGame.Level.bhz(), 35, 0, 6);
                            _3DSTG.MainGame.Level.jt(7, 5, _3DSTG.MainGame.Level.bhz(), 34, 0, 22);
                        }
                    }
                    if (barrier.currentattackpattern == 5)
                    {
                        if (barrier.targettime % 180 == 90)
                        {
                            _3DSTG.MainGame.Level.jt(11, 5, _3DSTG.MainGame.Level.bhz(), 36, 0, 20);
                            _3DSTG.MainGame.Level.jt(11, 5, _3DSTG.MainGame.Level.bhz(), 37, 0, 8);
                        }
                    }
                    if (barrier.currentattackpattern == 2)
                    {
                        if (barrier.targettime % 80 == 10)
                        {
                            _3DSTG.MainGame.Level.jt(3, 0, _3DSTG.MainGame.Level.bhz(), 36, 0, 20);
                            _3DSTG.MainGame.Level.jt(3, 0, _3DSTG.MainGame.Level.bhz(), 37, 0, 21);
                        }
                    }
                    if (barrier.currentattackpattern == 6)
                    {
                        // Palette 5 fires every 6 frames here, compared with every 10 for palette
                        // 4.
                        if (barrier.targettime % 6 == 0)
                        {
                            if (_3DSTG.MainGame.Lives < 11070)
                            {
                                _3DSTG.MainGame.Level.jt(_3DSTG.MainGame.Level.bhz(), 42, 0);
                            }
                        }
                    }
                }
            }
        }

        // 体力がある時は、攻撃
        if (barrier.damagecount > 0)
        {
            // The attack runs only while the boss has health and no death sequence is active.
            if (barrier.kateikeiki == 0)
            {
                if (_3DSTG.MainGame.IsPaused2 == false)
                {
                    _3DSTG.MainGame.Enemies.qq(barrier);
                }
            }
        }

        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.STANDARDMODE && barrier.kateikeiki == 0)
        {
            // In standard mode, a Lives value from 12820 to 12919 starts the 290-frame death
            // sequence even if the boss still has health.
            if (_3DSTG.MainGame.Lives >= 12820)
            {
                if (_3DSTG.MainGame.Lives < 12920)
                {
                    barrier.kateikeiki = 290;
                    _3DSTG.MainGame.Input2.aic = 290;
                }
            }
        }

        // 体力が0になったら
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.STANDARDMODE)
        {
            if (barrier.damagecount <= 0)
            {
                if (barrier.kateikeiki == 0)
                {
                    // The standard-mode death sequence lasts 290 frames. Input2.aic is set to
                    // match, and that stops the scripted volleys above.
                    barrier.kateikeiki = 290;
                    _3DSTG.MainGame.Input2.aic = 290;
                    if (_3DSTG.MainGame.UseSavedSeed == false)
                    {
                        // 撃破フラグをtrueへ変更
                        if (_3DSTG.MainGame.Save.bossbeatflagshort[barrier.paletteno - 1] == false)
                        {
                            _3DSTG.MainGame.Save.bossbeatflagshort[barrier.paletteno - 1] = true;
                        }

                        // セーブデータの撃破数更新
                        int tempkillcount = 0;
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
        else if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.SOLOMODE)
        {
            if (barrier.damagecount <= 0)
            {
                if (barrier.kateikeiki == 0)
                {
                    // The solo-mode death sequence is shorter, at 190 frames, and the camera and
                    // light formulas below use 200 as their base.
                    barrier.kateikeiki = 190;
                    _3DSTG.MainGame.Input2.aic = 190;

                    if (_3DSTG.MainGame.UseSavedSeed == false)
                    {
                        if (_3DSTG.MainGame.Input2.aiq)
                        {
                            // The solo record is set only if the boss falls before Bombs reaches
                            // 500 + ahk * 100. For example, with ahk 2 the limit is 700.
                            if (_3DSTG.MainGame.Bombs < 500 + _3DSTG.MainGame.Input2.ahk * 100)
                            {
                                // trueへ時間内に変更
                                _3DSTG.MainGame.Save.bossbeatflaginfinite[barrier.paletteno - 1] = true;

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
        if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.SOLOMODE)
        {
            // The timed exit starts at Bombs 1000 + ahk * 200, but only if the boss is still
            // alive, not already dying, and no exit is running.
            if (_3DSTG.MainGame.Bombs >= 1000 + _3DSTG.MainGame.Input2.ahk * 200)
            {
                if (barrier.kateikeiki == 0)
                {
                    if (knockbackTimer == 0)
                    {
                        if (barrier.damagecount > 0)
                        {
                            knockbackTimer = 200;
                        }
                    }
                }
            }
        }

        // knockbackTimer belongs to the manager, not the boss. Every live boss updated while it
        // runs drifts and ticks it down. Over 200 frames at 0.1 per frame, a single boss drifts 20
        // units in X before being removed with no death sequence.
        if (knockbackTimer > 0)
        {
            knockbackTimer--;
            barrier.enemypos.X += 0.1f;

            if (knockbackTimer <= 0)
            {
                barrier.damagecount = 0;
                barrier.hajika = 0;
            }
        }

        if (barrier.kateikeiki > 0)
        {
            barrier.kateikeiki--;

            // シーンによって、減速処理を変える
            if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.STANDARDMODE)
            {
                // These values rise as the sequence runs. In standard mode, anm goes from (int)(10
                // * 0.02) = 0 at 290 to 6 at 0. Because of the int cast, the value steps instead
                // of changing smoothly.
                _3DSTG.MainGame.Camera.anm = (int)((300 - barrier.kateikeiki) * 0.02f);
                _3DSTG.MainGame.Camera.ann = (int)((300 - barrier.kateikeiki) * 0.02f);
                _3DSTG.MainGame.Camera.anp = (int)((300 - barrier.kateikeiki) * 0.03f);
            }
            else
            {
                _3DSTG.MainGame.Camera.anm = (int)((200 - barrier.kateikeiki) * 0.025f);
                _3DSTG.MainGame.Camera.ann = (int)((200 - barrier.kateikeiki) * 0.025f);
                _3DSTG.MainGame.Camera.anp = (int)((200 - barrier.kateikeiki) * 0.035f);
            }
            // Dividing by 1280 and 720 gives the boss's screen position as a 0 to 1 fraction,
            // assuming a 1280x720 screen.
            _3DSTG.MainGame.Camera.anq = barrier.enemypost.X / 1280.0f;
            _3DSTG.MainGame.Camera.anr = barrier.enemypost.Y / 720.0f;

            if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.STANDARDMODE)
            {
                // These bloom values change every frame of the sequence and are never restored
                // here. Over 290 frames, BaseIntensity drops by 0.87.
                _3DSTG.MainGame.CurrentBloomThreshold -= 0.002f;
                _3DSTG.MainGame.CurrentBloomIntensity += 0.002f;
                _3DSTG.MainGame.CurrentBaseIntensity -= 0.003f;

                _3DSTG.MainGame.CurrentBlurAmount += 0.002f;
                _3DSTG.MainGame.CurrentBloomSaturation += 0.002f;
            }

            // ayc is set differently at kateikeiki % 20 == 0 and at % 20 == 10, giving it a 0.2
            // step that flips every 10 frames.
            if (barrier.kateikeiki % 20 == 0)
            {

                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.STANDARDMODE)
                {
                    _3DSTG.MainGame.ayd = 0.4f + ((300 - barrier.kateikeiki) * 0.002f);
                    _3DSTG.MainGame.ayc = 0.4f + ((300 - barrier.kateikeiki) * 0.002f);
                }
                else
                {
                    _3DSTG.MainGame.ayd = 0.4f + ((200 - barrier.kateikeiki) * 0.002f);
                    _3DSTG.MainGame.ayc = 0.4f + ((200 - barrier.kateikeiki) * 0.002f);
                }
            }

            if (barrier.kateikeiki % 20 == 10)
            {

                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.STANDARDMODE)
                {
                    _3DSTG.MainGame.ayd = 0.4f + ((300 - barrier.kateikeiki) * 0.002f);
                    _3DSTG.MainGame.ayc = 0.6f + ((300 - barrier.kateikeiki) * 0.002f);
                }
                else
                {
                    _3DSTG.MainGame.ayd = 0.4f + ((200 - barrier.kateikeiki) * 0.002f);
                    _3DSTG.MainGame.ayc = 0.6f + ((200 - barrier.kateikeiki) * 0.002f);
                }
            }

            // 爆発エフェクト
            if (_3DSTG.MainGame.Lives % ((int)(barrier.kateikeiki * 0.1f) + 5) == 0)
            {
                _3DSTG.MainGame.bar.eq(barrier.enemypos, 100);
            }

            if (_3DSTG.MainGame.Lives % ((int)(barrier.kateikeiki * 0.1f) + 5) == 3)
            {
                _3DSTG.MainGame.bar.es(barrier.enemypos, 100);
            }

            // This is called every frame of the death sequence with the boss's world position.
            _3DSTG.MainGame.soundManager.uv(barrier.enemypos);

            // 断末魔ですー
            if (barrier.kateikeiki < 200 && barrier.kateikeiki > 30 && barrier.kateikeiki % (barrier.kateikeiki / 20 + 3) == 0)
            {
                // NextFloat times 10.99, truncated, gives 0 to 10 if NextFloat is below 1. Cases 7
                // to 9 repeat earlier cues, which makes those cues more likely.
                switch ((int)(_3DSTG.MainGame.NextFloat() * 10.99f))
                {
                    case 0:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634774), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 1:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634754), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 2:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634733), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 3:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634713), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 4:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634693), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 5:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634673), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 6:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634653), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 7:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634774), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 8:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634733), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 9:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634754), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;

                    case 10:
                        _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634633), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                        break;
                }
            }

            if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.STANDARDMODE)
            {
                // This cue plays 20 frames into the sequence in both modes: 290 - 270 in standard
                // and 190 - 170 in solo.
                if (barrier.kateikeiki == 270)
                {
                    _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634622), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                }
            }
            else
            {
                if (barrier.kateikeiki == 170)
                {
                    _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634622), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                }
            }

            // At 20 frames before the end, two cues play, and solo mode drops items at the boss's
            // screen position.
            if (barrier.kateikeiki == 20)
            {
                _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634598), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);
                _3DSTG.MainGame.soundManager.te.PlayCue(StringTable.GetString(-1576634584), _3DSTG.MainGame.soundManager.tr, _3DSTG.MainGame.soundManager.ts);

                // ソロモードなら、回収アイテム追加
                if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.SOLOMODE)
                {
                    _3DSTG.MainGame.Levels.sg(barrier.enemypost, 5);

                    // Extra drops depend on ahj. Values of 30, 40, 80, 90, 130 and 140 add one, 50
                    // adds two, and 100 adds five different kinds.
                    if (_3DSTG.MainGame.Input2.ahj % 50 == 30 && _3DSTG.MainGame.Input2.ahj < 150)
                    {
                        _3DSTG.MainGame.Levels.sg(barrier.enemypost, 5);
                    }

                    if (_3DSTG.MainGame.Input2.ahj % 50 == 40 && _3DSTG.MainGame.Input2.ahj < 150)
                    {
                        _3DSTG.MainGame.Levels.sg(barrier.enemypost, 5);
                    }

                    if (_3DSTG.MainGame.Input2.ahj == 50)
                    {
                        _3DSTG.MainGame.Levels.sg(barrier.enemypost, 5);
                        _3DSTG.MainGame.Levels.sg(barrier.enemypost, 5);
                    }

                    if (_3DSTG.MainGame.Input2.ahj == 100)
                    {
                        _3DSTG.MainGame.Levels.sg(barrier.enemypost, 0);
                        _3DSTG.MainGame.Levels.sg(barrier.enemypost, 1);
                        _3DSTG.MainGame.Levels.sg(barrier.enemypost, 3);
                        _3DSTG.MainGame.Levels.sg(barrier.enemypost, 4);
                        _3DSTG.MainGame.Levels.sg(barrier.enemypost, 6);
                    }
                }
            }

            if (barrier.kateikeiki < 250)
            {
                // Debris starts once kateikeiki is below 250. The gap shrinks from (int)(249 *
                // 0.02) + 2 = 6 down to 2.
                if (_3DSTG.MainGame.Lives % ((int)(barrier.kateikeiki * 0.02f) + 2) == 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        _3DSTG.MainGame.CloudLayer.jd(barrier.enemypos, new Vector3(0f, 0f, 0f));
                        _3DSTG.MainGame.MountainLayer.jd(barrier.enemypos, new Vector3(0f, 0f, 0f));
                        // SpawnCount is raised by 2 for each pair of layer spawns and by 1 for
                        // each sky spawn, so it tracks everything added here.
                        _3DSTG.MainGame.SpawnCount += 2;
                    }

                    _3DSTG.MainGame.Scripts.Add(
                        new ParticleBurst2(_3DSTG.MainGame.CloudLayer, _3DSTG.MainGame.MountainLayer, _3DSTG.MainGame.HillLayer, barrier.enemypos, 1));

                    for (int j = 0; j < 18; j++)
                    {
                        _3DSTG.MainGame.SkyLayer.jd(barrier.enemypos, new Vector3(0f, 0f, 0f));
                        _3DSTG.MainGame.SpawnCount++;
                    }
                }
            }

            // On the last frame of the sequence, the multiplier text is shown and the slot is
            // freed.
            if (barrier.kateikeiki == 0)
            {
                // 倍率テキスト表示
                if (_3DSTG.MainGame.Save.showlasermultiplier && _3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.SOLOMODE)
                {
                    int i = 0;
                    while (_3DSTG.MainGame.bar.eo[i].ec != 0)
                    {
                        i++;
                    }

                    _3DSTG.MainGame.bar.eo[i].ec = 60;
                    _3DSTG.MainGame.bar.eo[i].ed = (int)_3DSTG.MainGame.Input2.ain;
                    // The text is scattered around the boss by noise scaled by ain, so a larger
                    // multiplier spreads wider. X is also shifted by -2.
                    _3DSTG.MainGame.bar.eo[i].ea.X = -2.0f + barrier.enemypos.X + (_3DSTG.MainGame.NextNoise() - 0.5f) * (int)_3DSTG.MainGame.Input2.ain * 0.3f;
                    _3DSTG.MainGame.bar.eo[i].ea.Y = barrier.enemypos.Y + (_3DSTG.MainGame.NextNoise() - 0.5f) * (int)_3DSTG.MainGame.Input2.ain * 0.7f;
                    _3DSTG.MainGame.bar.eo[i].ea.Z = barrier.enemypos.Z + (_3DSTG.MainGame.NextNoise() - 0.5f) * (int)_3DSTG.MainGame.Input2.ain * 0.7f;
                }

                barrier.hajika = 0;
            }
        }
    }

    /// <summary>
    /// 敵1体分の描画関数
    /// </summary>
    /// <param name="barrier"></param>
    /// <param name="time"></param>
    /// <param name="graphicsDevice"></param>
    public void DrawEnemy(Enemy barrier, TimeSpan time, GraphicsDevice graphicsDevice)
    {
        if (barrier.hajika > 0)
        {
            // For the first 90 frames after spawning, the blend factor follows sin(count2 >> 1) in
            // degrees, which covers 0 to 44 degrees as the boss fades in.
            if (barrier.count2 < 90)
            {
                // αブレンドを有効に
                graphicsDevice.RenderState.AlphaBlendEnable = true;

                // ブレンドファクターを使った合成に設定
                graphicsDevice.RenderState.BlendFunction = BlendFunction.Add;
                graphicsDevice.RenderState.SourceBlend = Blend.BlendFactor;
                graphicsDevice.RenderState.DestinationBlend = Blend.SourceAlpha;

                // Palettes 4 and 5 use the inverse blend factor, so their fade runs the other way
                // from the other palettes.
                if (barrier.paletteno == 4)
                {
                    graphicsDevice.RenderState.SourceBlend = Blend.InverseBlendFactor;
                    graphicsDevice.RenderState.DestinationBlend = Blend.SourceColor;
                }

                if (barrier.paletteno == 5)
                {
                    graphicsDevice.RenderState.SourceBlend = Blend.InverseBlendFactor;
                    graphicsDevice.RenderState.DestinationBlend = Blend.SourceAlpha;
                }

                graphicsDevice.RenderState.BlendFactor = new Color((float)_3DSTG.MainGame.SinDegreesInt(barrier.count2 >> 1), (float)_3DSTG.MainGame.SinDegreesInt(barrier.count2 >> 1), (float)_3DSTG.MainGame.SinDegreesInt(barrier.count2 >> 1), (float)_3DSTG.MainGame.SinDegreesInt(barrier.count2 >> 1));
            }

            // The blend state is set to One/Zero before the model is drawn.
            graphicsDevice.RenderState.AlphaBlendOperation = BlendFunction.Add;
            graphicsDevice.RenderState.SourceBlend = Blend.One;
            graphicsDevice.RenderState.DestinationBlend = Blend.Zero;

            _3DSTG.MainGame.EffectRenderer.lw(Microsoft.Xna.Framework.Matrix.Identity);
            _3DSTG.MainGame.EffectRenderer.lx(false);
            _3DSTG.MainGame.EffectRenderer.ly(currentModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.LightViewMatrix, graphicsDevice, time);

            // αブレンドを不許可にする
            graphicsDevice.RenderState.AlphaBlendEnable = false;
        }
    }
}
