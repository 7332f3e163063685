/*
 * Holds the camera state and two sets of eleven animated body-part models, and turns that state
 * into the view matrices used for drawing. LoadModels must run first: it fills PrimaryModels and
 * SecondaryModels and builds, for each model, a table of where its Idle, Walk, Fire, Tomeru and
 * Mae clips sit in its clip list. ResetActiveClip, Update and UpdateCamera all pick one model by
 * MainGame.ActivePreset, from the primary set when ScoreDisplayMode is 0 and from the secondary
 * set otherwise. PlayClip advances that model's clip. UpdateCamera draws the model, derives eye,
 * focus and up points from AnchorTransform, and assembles FinalTransform, ShiftedView and the
 * related matrices, adding a decaying shake while ShakeFrames is above zero.
 */
using System;
using System.Text;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using _3DSTG;

public sealed class CameraRig
{
    #region カメラ
    public Vector3 CameraOffset = new Vector3(0, 1, 5);
    public float CameraPitch;
    /// <summary>
    /// Degrees. At 180, UpdateCamera turns UnitZ into (0,0,-1), so the step-mode camera starts on
    /// the -Z side of CameraTarget.
    /// </summary>
    public float YawAngle = 180;
    /// <summary>
    /// In step mode this is the orbit radius and the Z distance of the fixed look-at eye. The same
    /// fixed eye is used in follow mode while LoopCount is below 1.
    /// </summary>
    public float CameraDistance = 40;
    public float MinHeight = 20;
    public float MaxHeight = 90;
    public float ZoomSpeed = 1;
    /// <summary>
    /// Distance between PreviousPosition and CameraPosition as of the last UpdateCamera call.
    /// </summary>
    public float CameraMoveDistance;
    public Vector3 CameraPosition = new Vector3(0, 0, 0);
    public Vector3 CameraTarget = new Vector3(0, 0, 0);
    public Vector3 UpVector = new Vector3(0, 1, 0);
    public Vector3 Velocity = new Vector3(0, 0, 0);
    public Vector3 Acceleration = new Vector3(0, 0, 0);
    public Vector3 ForwardAxis = new Vector3(1, 0, 0);
    public Vector3 RightVector = new Vector3(0, 0, 0);
    public Vector3 RightAxis = new Vector3(0, 0, 0);
    public Vector3 UpAxis = new Vector3(0, 0, 0);
    public Vector3 PreviousPosition = new Vector3(0, 0, 0);
    public Matrix ViewMatrix = Matrix.Identity;
    public Matrix LeftEyeView = Matrix.Identity;
    public Matrix IdentityBase = Matrix.Identity;
    /// <summary>
    /// FinalTransform and ShiftedView start as a look-at from (0,5,-10) toward the origin, so they
    /// hold a usable view before UpdateCamera first runs.
    /// </summary>
    public Matrix FinalTransform = Matrix.CreateLookAt(new Vector3(0, 5, -10), new Vector3(0, 0, 0), new Vector3(0, 1, 0));
    public Matrix ShiftedView = Matrix.CreateLookAt(new Vector3(0, 5, -10), new Vector3(0, 0, 0), new Vector3(0, 1, 0));
    /// <summary>
    /// UpdateCamera rebuilds this on every call as a pitch-only rotation of MainGame.ShakeAmount
    /// degrees; yaw and roll stay 0.
    /// </summary>
    public Matrix YawPitchRotation;
    public Matrix SecondaryTransform;
    public float AspectRatio;
    #endregion
    #region 画面ブレ
    public float ShakeStrength;
    public Matrix BaseTransform;
    private Vector3 shake = Vector3.Zero;//FPSの画面ブレ座標
    /// <summary>
    /// Update counts this down by one per call and stops at 0. While it is above 0, UpdateCamera
    /// regenerates shake.
    /// </summary>
    public int ShakeFrames;
    #endregion
    #region カメラワーク
    public float CameraScale = 1;
    /// <summary>
    /// Update counts this down by one per call and stops at 0.
    /// </summary>
    public int CooldownFrames;
    public float SmoothFactor = 1;
    public float ZoomLevel;
    public float FovBlend;
    public bool UseOrbitCamera;
    /// <summary>
    /// Set to Identity in step mode and before the first loop, and to AnchorTransform otherwise.
    /// ParticleBurst2 passes it as the world matrix when projecting particles.
    /// </summary>
    public Matrix BaseView = Matrix.Identity;
    public Matrix LastWorld = Matrix.Identity;
    public Viewport ScreenViewport;
    public Matrix WorldMatrix;
    /// <summary>
    /// The follow camera's eye, focus and up points are all placed through this matrix.
    /// UpdateCamera multiplies a new translation onto it on every call.
    /// </summary>
    public Matrix AnchorTransform;
    public Matrix TargetTransform;
    #endregion
    #region モデル
    public Vector3 SourcePoint = new Vector3(0, 0, 0);
    public Vector3 LookTarget = new Vector3(0, 0, 0);
    public Vector3 PreviousLookTarget = new Vector3(0, 0, 0);
    public Vector3 ProjectedTarget = new Vector3(0, 0, 0);
    public Vector3 CameraEye = new Vector3(0, 0, 0);
    public Vector3 FocusPoint = new Vector3(0, 0, 0);
    public Vector3 SmoothedLook = new Vector3(0, 0, 0);
    public Vector3 HeadPoint = new Vector3(0, 0, 0);
    public Vector3 ChaseEye = new Vector3(0, 0, 0);
    public Vector3 TrailPoint = new Vector3(0, 0, 0);
    public Vector3 ReferencePoint = new Vector3(0, 0, 0);
    public Vector3 TailPoint = new Vector3(0, 0, 0);
    #endregion
    //データなど
    public AnimatedModel[] PrimaryModels;
    public AnimatedModel[] SecondaryModels;
    /// <summary>
    /// Indexed [model, slot]; slots 0 to 4 hold the positions of Idle, Walk, Fire, Tomeru and Mae
    /// in that model's AnimationContents.
    /// </summary>
    public int[,] PrimaryFrameIndices;
    public int[,] SecondaryFrameIndices;

    //コンストラクタ
    public CameraRig()
    {

    }
    /// <summary>
    /// Loads eleven models per set through the ContentManager and then records clip positions. This
    /// must run before ResetActiveClip, Update or UpdateCamera, because they index these arrays.
    /// </summary>
    public void LoadModels(ContentManager content)
    {
        PrimaryModels = new AnimatedModel[11];
        PrimaryModels[0] = new AnimatedModel("ootahead", content);
        PrimaryModels[1] = new AnimatedModel("ootabody", content);
        PrimaryModels[2] = new AnimatedModel("ootarightleg", content);
        PrimaryModels[3] = new AnimatedModel("ootarightleg", content);
        PrimaryModels[4] = new AnimatedModel("ootarightleg", content);
        PrimaryModels[5] = new AnimatedModel("ootarightarm", content);
        PrimaryModels[6] = new AnimatedModel("ootaleftarm", content);
        PrimaryModels[7] = new AnimatedModel("ootarightleg", content);
        PrimaryModels[8] = new AnimatedModel("ootarightleg", content);
        PrimaryModels[9] = new AnimatedModel("ootarightleg", content);
        PrimaryModels[10] = new AnimatedModel("ootarightleg", content);


        SecondaryModels = new AnimatedModel[11];
        SecondaryModels[0] = new AnimatedModel("ootahead", content);
        SecondaryModels[1] = new AnimatedModel("enemybody", content);
        SecondaryModels[2] = new AnimatedModel("enemyrightarm", content);
        SecondaryModels[3] = new AnimatedModel("enemyrightarm", content);
        SecondaryModels[4] = new AnimatedModel("enemyrightarm", content);
        SecondaryModels[5] = new AnimatedModel("enemyrightleg", content);
        SecondaryModels[6] = new AnimatedModel("enemyleftleg", content);
        SecondaryModels[7] = new AnimatedModel("enemyrightarm", content);
        SecondaryModels[8] = new AnimatedModel("enemyrightleg2", content);
        SecondaryModels[9] = new AnimatedModel(StringTable.GetString(-1576646558), content);
        SecondaryModels[10] = new AnimatedModel("enemyrightarm", content);


        // A slot stays 0 when a model has no clip of that name, so it falls back to clip 0. If a
        // name appears twice, the later j overwrites the earlier one, so the last match wins.
        PrimaryFrameIndices = new int[11, 5];
        for (int i = 0; i < 11; i++)
        {
            // Reading Count on a null AnimationContents list throws a NullReferenceException here.
            for (int j = 0; j < PrimaryModels[i].AnimationContents.Count; j++)
            {
                if (PrimaryModels[i].AnimationContents[j].Name.ToString() == "Idle")
                {
                    PrimaryFrameIndices[i, 0] = j;
                }
                if (PrimaryModels[i].AnimationContents[j].Name.ToString() == "Walk")
                {
                    PrimaryFrameIndices[i, 1] = j;
                }
                if (PrimaryModels[i].AnimationContents[j].Name.ToString() == "Fire")
                {
                    PrimaryFrameIndices[i, 2] = j;
                }
                if (PrimaryModels[i].AnimationContents[j].Name.ToString() == "Tomeru")
                {
                    PrimaryFrameIndices[i, 3] = j;
                }
                if (PrimaryModels[i].AnimationContents[j].Name.ToString() == "Mae")
                {
                    PrimaryFrameIndices[i, 4] = j;
                }
            }
        }

        // Runs the same scan over the secondary set, filling the same five slots.
        SecondaryFrameIndices = new int[11, 5];
        for (int i = 0; i < 11; i++)
        {
            for (int j = 0; j < SecondaryModels[i].AnimationContents.Count; j++)
            {
                if (SecondaryModels[i].AnimationContents[j].Name.ToString() == "Idle")
                {
                    SecondaryFrameIndices[i, 0] = j;
                }
                if (SecondaryModels[i].AnimationContents[j].Name.ToString() == "Walk")
                {
                    SecondaryFrameIndices[i, 1] = j;
                }
                if (SecondaryModels[i].AnimationContents[j].Name.ToString() == "Fire")
                {
                    SecondaryFrameIndices[i, 2] = j;
                }
                if (SecondaryModels[i].AnimationContents[j].Name.ToString() == "Tomeru")
                {
                    SecondaryFrameIndices[i, 3] = j;
                }
                if (SecondaryModels[i].AnimationContents[j].Name.ToString() == "Mae")
                {
                    SecondaryFrameIndices[i, 4] = j;
                }
            }
        }

    }
    /// <summary>
    /// Points the active model's ReservedA at the clip chosen by the stage state and calls Reset on
    /// that clip, so PlayClip picks it up as the clip to play.
    /// </summary>
    public void ResetActiveClip()
    {
        if ((int)_3DSTG.MainGame.ScoreDisplayMode == 0)
        {
            // Stage.Multiplier is 1-based here (1 selects Idle), so anim must be 1 to 5; 0 would index
            // column -1 and throw.
            PrimaryModels[(int)MainGame.ActivePreset].ReservedA = PrimaryFrameIndices[(int)MainGame.ActivePreset, MainGame.Stage.Multiplier - 1];
            PrimaryModels[(int)MainGame.ActivePreset].AnimationContents[PrimaryFrameIndices[(int)MainGame.ActivePreset, MainGame.Stage.Multiplier - 1]].Reset();
        }
        else
        {
            // Secondary mode also re-chooses ActivePreset. StageNumber % 10 selects one of ten
            // ShuffledOrder entries, and 1 is added to it. For example, StageNumber 13 reads
            // ShuffledOrder[3]; a value of 4 there gives preset 5. The result indexes arrays of
            // 11, so it must land in 0 to 10.
            MainGame.ActivePreset = (MainGame.MenuKind)(MainGame.ShuffledOrder[MainGame.Stage.StageNumber % 10] + 1);
            // LevelInBlock is used directly as the slot, so it must be 0 to 4.
            SecondaryModels[(int)MainGame.ActivePreset].ReservedA = SecondaryFrameIndices[(int)MainGame.ActivePreset, MainGame.Stage.LevelInBlock];
            SecondaryModels[(int)MainGame.ActivePreset].AnimationContents[SecondaryFrameIndices[(int)MainGame.ActivePreset, MainGame.Stage.LevelInBlock]].Reset();
        }
    }
    /// <summary>
    /// Counts both frame timers down without going below 0, then advances the clip of the model
    /// selected by the same rule as ResetActiveClip.
    /// </summary>
    public void Update()
    {
        if (ShakeFrames > 0)
        {
            ShakeFrames--;
        }
        if (CooldownFrames > 0)
        {
            CooldownFrames--;
        }
        if ((int)_3DSTG.MainGame.ScoreDisplayMode == 0)
        {
            PlayClip(PrimaryModels[(int)MainGame.ActivePreset]);
        }
        else
        {
            PlayClip(SecondaryModels[(int)MainGame.ActivePreset]);
        }
    }
    /// <summary>
    /// Rebuilds the eye, focus and up points from AnchorTransform and the pitch from ShakeAmount,
    /// then produces the view matrices for either the orbit mode (isStepMode) or the follow mode.
    /// </summary>
    public void UpdateCamera()
    {
        // The model is drawn before any of the matrices below are rebuilt in this call.
        if ((int)_3DSTG.MainGame.ScoreDisplayMode == 0)
        {
            _3DSTG.MainGame.DrawModel(PrimaryModels[(int)MainGame.ActivePreset].Model);
        }
        else
        {
            _3DSTG.MainGame.DrawModel(SecondaryModels[(int)MainGame.ActivePreset].Model);
        }
        YawPitchRotation = Matrix.CreateFromYawPitchRoll(0, MathHelper.ToRadians(_3DSTG.MainGame.ShakeAmount), 0);
        // The vertical offset comes from the player's screen Y, and 360 gives 0. For example,
        // ScreenPoint.Y 480 gives -(120)/12 = -10 units, which is then tilted by the pitch.
        Vector3 tousac = Vector3.Transform(new Vector3(0, -(_3DSTG.MainGame.Player.ScreenPoint.Y - 360) / 12, 0), YawPitchRotation);
        // The multiplication order applies the offset after the existing anchor transform. It
        // builds on whatever AnchorTransform holds when the call starts.
        AnchorTransform *= Matrix.CreateTranslation(tousac);

        SourcePoint = Vector3.Transform(Vector3.Zero, WorldMatrix);
        // The eye sits 58.5 units along +Z, is pitched by YawPitchRotation, and is then moved by
        // AnchorTransform. When ActivePreset is 0, the distance is 4058.5 instead.
        CameraEye = Vector3.Transform((Vector3.UnitZ * 58.5f), YawPitchRotation);
        if ((int)_3DSTG.MainGame.ActivePreset == 0)
        {
            CameraEye = Vector3.Transform((Vector3.UnitZ * 4058.5f), YawPitchRotation);
        }
        CameraEye = Vector3.Transform(CameraEye, AnchorTransform);
        // ChaseEye uses the same two distances but skips the pitch rotation.
        ChaseEye = Vector3.UnitZ * 58.5f;
        if ((int)_3DSTG.MainGame.ActivePreset == 0)
        {
            ChaseEye = Vector3.UnitZ * 4058.5f;
        }
        ChaseEye = Vector3.Transform(ChaseEye, AnchorTransform);
        _3DSTG.MainGame.Player.SpawnPosition = Vector3.Transform(_3DSTG.MainGame.Player.Position / 0.2962963f, YawPitchRotation);
        // Keeps the previous call's anchor origin before LookTarget is replaced.
        PreviousLookTarget = LookTarget;
        LookTarget = Vector3.Transform(Vector3.Zero, AnchorTransform);
        SmoothedLook = LookTarget;

        FocusPoint = Vector3.Transform(Vector3.Zero, AnchorTransform);
        ProjectedTarget = Vector3.Transform(Vector3.Zero, TargetTransform);
        // HeadPoint and TailPoint are the eye positions raised by 5 on Y. HeadPoint is pitched
        // like CameraEye and TailPoint is not, like ChaseEye. Their offsets from the eyes serve as
        // the up vectors in the follow-mode look-at calls.
        HeadPoint = Vector3.UnitZ * 58.5f;
        HeadPoint.Y += 5;
        TailPoint = Vector3.UnitZ * 58.5f;
        TailPoint.Y += 5;
        HeadPoint = Vector3.Transform(HeadPoint, YawPitchRotation);
        HeadPoint = Vector3.Transform(HeadPoint, AnchorTransform);
        TailPoint = Vector3.Transform(TailPoint, AnchorTransform);


        IdentityBase = Matrix.Identity;



        // RightAxis and RightVector are the X and Z axes turned by -YawAngle about Y. UpAxis is Y
        // tilted by CameraPitch.
        RightAxis = Vector3.TransformNormal(Vector3.UnitX, Matrix.CreateRotationY(MathHelper.ToRadians(-YawAngle)));
        RightVector = Vector3.TransformNormal(Vector3.UnitZ, Matrix.CreateRotationY(MathHelper.ToRadians(-YawAngle)));
        UpAxis = Vector3.TransformNormal(Vector3.UnitY, Matrix.CreateRotationX(MathHelper.ToRadians(CameraPitch)));
        // Orbit direction: UnitZ is pitched about X first and then yawed about Y, because XNA
        // applies row-vector products left to right. With pitch 0 and YawAngle 180 this gives
        // (0,0,-1), so a CameraDistance of 40 places the camera 40 units on the -Z side of
        // CameraTarget.
        Vector3 v1 = Vector3.TransformNormal(Vector3.UnitZ, (Matrix.CreateRotationX(MathHelper.ToRadians(CameraPitch)) * Matrix.CreateRotationY(MathHelper.ToRadians(YawAngle))));




        if (_3DSTG.MainGame.isStepMode)
        {
            CameraPosition = v1 * CameraDistance + CameraTarget;
        }
        else
        {
            // PreviousPosition changes only in follow mode, so in step mode CameraMoveDistance is
            // measured from the last follow-mode position.
            PreviousPosition = CameraPosition;
            CameraPosition = CameraEye;
            CameraTarget = FocusPoint;
        }
        CameraMoveDistance = Vector3.Distance(PreviousPosition, CameraPosition);

        if (ShakeFrames > 0)
        {
            if (!_3DSTG.MainGame.IsPaused)
            {
                // Each axis is (noise - 0.5) times sin(ShakeFrames × 1.5°) times 5. With
                // ShakeFrames at 20 the scale is sin 30° × 5 = 2.5, and it shrinks toward 0 as the
                // count runs out. While the game is paused, the previous offset is reused.
                shake = new Vector3((float)((_3DSTG.MainGame.NextNoise() - 0.5f) * Math.Sin(MathHelper.ToRadians(ShakeFrames * 1.5f)) * 5), (float)((_3DSTG.MainGame.NextNoise() - 0.5f) * Math.Sin(MathHelper.ToRadians(ShakeFrames * 1.5f)) * 5), (float)((_3DSTG.MainGame.NextNoise() - 0.5f) * Math.Sin(MathHelper.ToRadians(ShakeFrames * 1.5f)) * 5));
            }
        }
        if (_3DSTG.MainGame.isStepMode)
        {
            BaseView = Matrix.Identity;
            ViewMatrix = Matrix.CreateLookAt(new Vector3(0, 0, -CameraDistance), new Vector3(0, 0, 0), Vector3.Up);
            // Reading left to right: the target moves to the origin, shake is added, the world is
            // yawed and then pitched, and the result is viewed from (0,0,-CameraDistance) toward
            // the origin, which produces an orbit.
            FinalTransform = Matrix.CreateTranslation(-CameraTarget)
                * Matrix.CreateTranslation(shake)
                * Matrix.CreateRotationY(MathHelper.ToRadians(YawAngle))
                * Matrix.CreateRotationX(MathHelper.ToRadians(CameraPitch))
                * ViewMatrix;
        }
        else
        {
            BaseView = AnchorTransform;
            // LeftEyeView looks from the pitched eye and ViewMatrix from the unpitched ChaseEye;
            // both aim at the anchor origin.
            LeftEyeView = Matrix.CreateLookAt(CameraEye, FocusPoint, HeadPoint - CameraEye);
            ViewMatrix = Matrix.CreateLookAt(ChaseEye, FocusPoint, TailPoint - ChaseEye);
            // Before LoopCount reaches 1, BaseView and ViewMatrix fall back to identity and a
            // fixed look-at, while LeftEyeView keeps the anchored view.
            if (_3DSTG.MainGame.LoopCount < 1)
            {
                BaseView = Matrix.Identity;
                ViewMatrix = Matrix.CreateLookAt(new Vector3(0, 0, -CameraDistance), Vector3.Zero, Vector3.Up);
            }
            // Shake enters as a translation applied before the view. A CameraScale or camerafx of
            // 0 removes it.
            FinalTransform = Matrix.CreateTranslation(shake * CameraScale * MainGame.Save.camerafx) * LeftEyeView;
            ShiftedView = Matrix.CreateTranslation(shake * CameraScale * MainGame.Save.camerafx) * ViewMatrix;
        }
    }
    /// <summary>
    /// ReservedA is the clip to play and ReservedB is the clip being left. While PlaybackSpeed is
    /// below 1, ReservedB is played with a fixed span and the speed rises 0.1 per call up to a cap
    /// of 1, which takes about ten calls starting from 0. At 1, ReservedB catches up to ReservedA.
    /// ReservedA is then played for StepTime at PlaybackSpeed.
    /// </summary>
    public void PlayClip(AnimatedModel myou)
    {
        if (myou.AnimationContents != null && myou.AnimationContents.Count > 0)
        {
            if (_3DSTG.MainGame.IsPlayback)
            {
                if (myou.AnimationContents.Count > 0)
                {
                    if (_3DSTG.MainGame.PlaybackSpeed < 1)
                    {
                        myou.AnimationContents[myou.ReservedB].PlayBack(TimeSpan.Parse(StringTable.GetString(-1576634946)), 1);
                        _3DSTG.MainGame.PlaybackSpeed += 0.1f;
                        if (_3DSTG.MainGame.PlaybackSpeed > 1)
                        {
                            _3DSTG.MainGame.PlaybackSpeed = 1;

                        }
                    }
                    else
                    {
                        myou.ReservedB = myou.ReservedA;
                    }
                    myou.AnimationContents[myou.ReservedA].PlayBack(_3DSTG.MainGame.StepTime, _3DSTG.MainGame.PlaybackSpeed);
                }
            }
            else
            {
                // Outside playback, only ReservedA advances, using a fixed span from the table.
                myou.AnimationContents[myou.ReservedA].PlayBack(TimeSpan.Parse(StringTable.GetString(-1576636911)), 1);
            }
        }
    }
}
