/*
 * Sets shader parameters on XNA model effects and draws the models, either through ModelMesh.Draw
 * or by binding each part's vertex and index buffers and calling DrawIndexedPrimitives inside pass
 * 0 of the effect. The values come mostly from global MainGame state: camera matrices, lighting,
 * the active preset and counters such as Lives, Bombs and FrameCount. Several methods first
 * advance an animation clip, then copy absolute bone transforms and, when the model's Tag holds
 * XSIAnimationData, compute a bone palette. The instance draws save each object's clip index and
 * time back into spawner or boss records. Every method overwrites the shared scratch fields
 * absoluteBoneTransforms, boneTransforms and instanceTransform, and also
 * MainGame.ModelTransform.Model, so two draws must never run interleaved.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.VisualBasic;
using XSIXNARuntime;
using _3DSTG;

/// <summary>
/// Model描画クラス
/// </summary>
public sealed class ModelRenderer
{

    /// <summary>
    /// The setter stores the value as given. The draw methods below take their world matrix as an
    /// argument and do not read this field.
    /// </summary>
    private Matrix worldMatrix;

    /// <summary>
    /// Returns the matrix last stored by SetWorld. Until then it is the default all-zero Matrix,
    /// because the field has no initializer.
    /// </summary>
    public Matrix GetWorld()
    {
        return worldMatrix;
    }

    /// <summary>
    /// 射影変換行列を設定
    /// </summary>
    /// <param name="value">射影変換行列</param>
    public void SetWorld(Matrix value)
    {
        worldMatrix = value;
    }

    /// <summary>
    /// Plain storage with a getter and setter. Nothing is derived from it when it is set.
    /// </summary>
    private Matrix shadowViewMatrix;

    public Matrix GetShadowView()
    {
        return shadowViewMatrix;
    }

    public void SetShadowView(Matrix value)
    {
        shadowViewMatrix = value;
    }

    /// <summary>
    /// Like the other stored matrices, it starts as the default Matrix and changes only through its
    /// setter.
    /// </summary>
    private Matrix shadowProjectionMatrix;

    public Matrix GetShadowProjection()
    {
        return shadowProjectionMatrix;
    }

    /// <summary>
    /// 平行光線ライトの方向を設定
    /// </summary>
    /// <param name="value">平行光源ライト方向</param>
    public void SetShadowProjection(Matrix value)
    {
        shadowProjectionMatrix = value;
    }

    private Matrix reflectionMatrix;

    public Matrix GetReflection()
    {
        return reflectionMatrix;
    }

    /// <summary>
    /// ビュー変換行列を設定
    /// </summary>
    /// <param name="value">ビュー変換行列</param>
    public void SetReflection(Matrix value)
    {
        reflectionMatrix = value;
    }

    /// <summary>
    /// Built once, when the object is constructed, from MainGame.Lighting.BackLight.pos. MainGame.Lighting
    /// must be loaded before a ModelRenderer is created, and later moves of that light do not reach
    /// this matrix.
    /// </summary>
    private Matrix lightView = Matrix.CreateLookAt(MainGame.Lighting.BackLight.pos, Vector3.Zero, Vector3.Up);

    /// <summary>
    /// Perspective projection with a PiOver4 (45 degree) field of view, aspect ratio 1 and a depth
    /// range from 50 to 250. CreatePerspectiveFieldOfView throws if the near distance is not
    /// positive or is not below the far distance, so any change must keep 0 &lt; near &lt; far.
    /// </summary>
    private Matrix lightProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, 1f, 50f, 250f);

    private Texture2D texture;

    public Texture2D GetTexture()
    {
        return texture;
    }

    /// <summary>
    /// 地面テクスチャーを設定
    /// </summary>
    /// <param name="value">地面テクスチャ</param>
    public void SetTexture(Texture2D value)
    {
        texture = value;
    }

    /// <summary>
    /// Holds whatever frustum the caller supplies. The setter does no copy and no validation.
    /// </summary>
    private BoundingFrustum viewFrustum;

    public BoundingFrustum GetViewFrustum()
    {
        return viewFrustum;
    }

    /// <summary>
    /// カメラの位置を示すバウンディング フラスタムを設定
    /// </summary>
    /// <param name="value">カメラ位置のバウンディング フラスタム</param>
    public void SetViewFrustum(BoundingFrustum value)
    {
        viewFrustum = value;
    }

    /// <summary>
    /// Starts at the origin until SetTargetPosition replaces it.
    /// </summary>
    private Vector3 targetPosition = new Vector3(0f, 0f, 0f);

    public Vector3 GetTargetPosition()
    {
        return targetPosition;
    }

    /// <summary>
    /// カメラの位置を設定
    /// </summary>
    /// <param name="value">カメラの位置ベクトル</param>
    public void SetTargetPosition(Vector3 value)
    {
        targetPosition = value;
    }

    private Vector3 lightOffset = new Vector3(3.5f, 5f, 5f);

    /// <summary>
    /// Defaults to 0.01 and is returned unchanged by GetMinScale.
    /// </summary>
    private float minScale = 0.01f;

    public float GetMinScale()
    {
        return minScale;
    }

    /// <summary>
    /// ニアクリップの位置を設定
    /// </summary>
    /// <param name="value">ニアクリップの位置</param>
    public void SetMinScale(float value)
    {
        minScale = value;
    }

    /// <summary>
    /// Has no initializer, so it reads 0 until SetOpacity is called.
    /// </summary>
    private float opacity;

    public float GetOpacity()
    {
        return opacity;
    }

    /// <summary>
    /// ファークリップの位置を設定
    /// </summary>
    /// <param name="value">ファークリップの位置</param>
    public void SetOpacity(float value)
    {
        opacity = value;
    }

    /// <summary>
    /// True by default. It changes only through SetEnabled.
    /// </summary>
    private bool enabled = true;

    public bool GetEnabled()
    {
        return enabled;
    }

    /// <summary>
    /// 背景色の有無
    /// </summary>
    public void SetEnabled(bool value)
    {
        enabled = value;
    }

    /// <summary>
    /// False by default. It changes only through SetReflected.
    /// </summary>
    private bool reflected;

    public bool GetReflected()
    {
        return reflected;
    }

    /// <summary>
    /// 地面の有無
    /// </summary>
    public void SetReflected(bool value)
    {
        reflected = value;
    }

    /// <summary>
    /// yawScale and rollScale are set per model by DrawAnimatedMeshes according to StageNumber,
    /// then read when each target's rotation is built. They keep their last values between calls.
    /// </summary>
    private float yawScale;

    private float rollScale;

    /// <summary>
    /// DrawAnimatedModelInstance binds its buffers and issues its draw through this device, so it
    /// must be assigned before that method runs. The other immediate-mode draws use their own
    /// device argument.
    /// </summary>
    public GraphicsDevice Device;

    /// <summary>
    /// Only the device reference is stored. Nothing else on the object changes.
    /// </summary>
    public void SetDevice(GraphicsDevice device, bool unused)
    {
        Device = device;
    }

    /// <summary>
    /// Modelの描画
    /// </summary>
    /// <param name="animatedModel">描画対象のModel</param>
    /// <param name="technique">エフェクトに使用するテクニック</param>
    /// <param name="world">ワールド変換行列</param>
    /// <param name="view">ビュー変換行列</param>
    /// <param name="projection">射影変換行列</param>
    public void DrawAnimatedModelInstance(AnimatedModel animatedModel, string technique, Matrix world, Matrix view, Matrix projection)
    {
        // With unrotatebg set, the camera's ShiftedView matrix replaces the caller's view for the whole
        // draw.
        if (MainGame.Save.unrotatebg)
        {
            // When this substitution happens, the view argument passed in by the caller is
            // discarded for the whole call.
            view = MainGame.Camera.ShiftedView;
        }
        // Frame time is the whole last frame from the shared game clock. For example, about 166667
        // ticks at 60 frames per second.
        TimeSpan elapsed = TimeSpan.FromTicks(MainGame.CurrentTime.ElapsedGameTime.Ticks);
        if (MainGame.IsPaused == true)
        {
            // While paused, the frame time is replaced by a span parsed from a string-table entry.
            // TimeSpan.Parse throws FormatException if that entry is not a valid span.
            elapsed = TimeSpan.Parse(StringTable.GetString(-1576634946));
        }
        // Clip 0 is advanced on every call at rate 1, so drawing the same AnimatedModel twice in
        // one frame moves it two frames forward.
        animatedModel.AnimationContents[0].PlayBack(elapsed, 1f);
        // Fills the shared 80-slot buffer with each bone's absolute transform. The model's bone
        // count must fit in those 80 entries.
        animatedModel.Model.CopyAbsoluteBoneTransformsTo(absoluteBoneTransforms);
        // The 'as' cast yields null for a model whose Tag is not XSIAnimationData. Such a model
        // skips skinning and is placed by its bone hierarchy alone.
        var animationData = animatedModel.Model.Tag as XSIAnimationData;
        bool hasBones = false;
        if (animationData is object)
        {
            // Skinning matrices are computed from the absolute transforms copied just above, so
            // this call must come after the copy.
            animationData.ComputeBoneTransforms(absoluteBoneTransforms);
            // The shared field keeps a reference to the animation data's own array, and that array
            // is uploaded below.
            boneTransforms = animationData.BoneTransforms;
            // An empty palette counts as having no bones, so the mesh falls back to the rigid
            // bone-times-world placement.
            if (boneTransforms.Length > 0)
            {
                hasBones = true;
            }
        }
        foreach (ModelMesh mesh in animatedModel.Model.Meshes)
        {
            // The mesh's parent-bone transform is written to a global rather than a local. It
            // stays set after this method returns.
            MainGame.ModelTransform.Model = absoluteBoneTransforms[mesh.ParentBone.Index];
            foreach (ModelMeshPart part in mesh.MeshParts)
            {
                // Every part carries its own effect, and the technique is looked up by name on
                // each one. Every part's effect must therefore define a technique with that name.
                Effect effect = part.Effect;
                effect.CurrentTechnique = effect.Techniques[technique];

                // Effect.Begin and pass 0 Begin must come before the draw and be closed in reverse
                // order below. Only the first pass of the technique is ever applied.
                effect.Begin();
                effect.CurrentTechnique.Passes[0].Begin();

                //MeshPartの持つ情報で、デバイスのデータストリームを更新。
                Device.Vertices[0].SetSource(mesh.VertexBuffer, part.StreamOffset, part.VertexStride);
                // The declaration and index buffer are set for every part here, unlike the
                // instance draws that set the declaration only on the first part.
                Device.VertexDeclaration = part.VertexDeclaration;
                Device.Indices = mesh.IndexBuffer;

                //エフェクトに
                //  ワールド・ビュー・射影行列
                //  ライトの方向
                //  ライトの色
                //  環境光（アンビエント）
                //  影色
                //  地面の色
                //  シャドウ光の色
                //  フォグ色
                //  フォグ近距離
                //  フォグ遠距離
                //  フォグ密度
                //  テクスチャ
                //  背景の明るさ
                //
                //を渡す。
                if (!hasBones)
                {
                    // With no palette, the parent-bone transform is applied before world. For
                    // example, a bone translation of (0, 2, 0) with an identity world lifts the
                    // mesh 2 units.
                    effect.Parameters[StringTable.GetString(-1576634528)].SetValue(MainGame.ModelTransform.Model * world);
                }
                else
                {
                    // With a palette, per-vertex bone placement comes from skinning, so only world
                    // is sent.
                    effect.Parameters[StringTable.GetString(-1576634528)].SetValue(world);
                }
                // This may be the camera's ShiftedView instead of the caller's view.
                effect.Parameters[StringTable.GetString(-1576634516)].SetValue(view);
                effect.Parameters[StringTable.GetString(-1576634501)].SetValue(projection);
                // bgbright is sent for every technique, before any technique filtering.
                effect.Parameters[StringTable.GetString(-1576632374)].SetValue(MainGame.Save.bgbright);
                // One technique name skips all lighting and preset values below. Every other
                // technique gets Position2D, Scale2D and the two colors, and all except a second
                // excluded name also get the fill lights and the preset extras.
                if (technique != StringTable.GetString(-1576632357))
                {
                    effect.Parameters[StringTable.GetString(-1576632339)].SetValue(MainGame.Lighting.Position2D);
                    effect.Parameters[StringTable.GetString(-1576632323)].SetValue(MainGame.Lighting.Scale2D);
                    effect.Parameters[StringTable.GetString(-1576634355)].SetValue(MainGame.Lighting.ColorA);
                    effect.Parameters[StringTable.GetString(-1576634339)].SetValue(MainGame.Lighting.ColorB);
                    if (technique != StringTable.GetString(-1576634323))
                    {
                        //光源の座標、色を渡す
                        //光源での位置情報であるため、ビュー変換は必要ない。
                        effect.Parameters[StringTable.GetString(-1576634311)].SetValue(MainGame.Lighting.FillLights[0].pos);
                        effect.Parameters[StringTable.GetString(-1576634286)].SetValue(MainGame.Lighting.FillLights[1].pos);
                        effect.Parameters[StringTable.GetString(-1576634265)].SetValue(MainGame.Lighting.FillLights[0].color);
                        effect.Parameters[StringTable.GetString(-1576634251)].SetValue(MainGame.Lighting.FillLights[1].color);
                        effect.Parameters[StringTable.GetString(-1576634229)].SetValue(MainGame.Lighting.GridColor.color);
                        effect.Parameters[StringTable.GetString(-1576634214)].SetValue(MainGame.Lighting.AxisColor.color);
                        // The Stage6-only extras depend on both the technique and the mesh name. A
                        // mesh can match more than one check.
                        if (MainGame.ActivePreset == MainGame.MenuKind.Stage6)
                        {
                            if (technique == StringTable.GetString(-1576634200))
                            {
                                // The texture frame is indexed by the preset's enum value, so
                                // textureFrames needs an entry for every MenuKind value that
                                // reaches here.
                                effect.Parameters[StringTable.GetString(-1576634181)].SetValue(MainGame.textureFrames[(int)MainGame.ActivePreset]);
                            }
                            if (mesh.Name == StringTable.GetString(-1576634161))
                            {
                                // If SinDegrees returns s, the value is (s+1)*0.3+0.5. For
                                // example, s=0 gives 0.8 and s=1 gives 1.1, so a result between -1
                                // and 1 keeps it within 0.5 to 1.1.
                                effect.Parameters[StringTable.GetString(-1576634150)].SetValue((float)(MainGame.SinDegrees(MainGame.Lives * 8f) + 1) * 0.3f + 0.5f);
                            }
                            if (mesh.Name == StringTable.GetString(-1576634137))
                            {
                                // Same parameter as the mesh above, with a narrower swing:
                                // (s+1)*0.05+0.8. For example, s=0 gives 0.85, and s from -1 to 1
                                // keeps it within 0.8 to 0.9.
                                effect.Parameters[StringTable.GetString(-1576634150)].SetValue((float)(MainGame.SinDegrees(MainGame.Lives * 6f) + 1) * 0.05f + 0.8f);
                            }
                        }
                        // Strings.InStr returns a 1-based position, or 0 when the text is absent.
                        // So > 0 matches any mesh whose name contains the entry anywhere, not only
                        // an exact name.
                        if (MainGame.ActivePreset == MainGame.MenuKind.Stage4 && Strings.InStr(mesh.Name, StringTable.GetString(-1576634122)) > 0)
                        {
                            effect.Parameters[StringTable.GetString(-1576634181)].SetValue(MainGame.textureFrames[(int)MainGame.ActivePreset]);
                        }
                        // && binds tighter than ||. Stage1 always qualifies, and Stage7 qualifies only
                        // while ScoreDisplayMode is 0.
                        if (MainGame.ActivePreset == MainGame.MenuKind.Stage1 || MainGame.ActivePreset == MainGame.MenuKind.Stage7 && MainGame.ScoreDisplayMode == 0)
                        {
                            if (mesh.Name == StringTable.GetString(-1576634112))
                            {
                                // Grows linearly with Lives. For example, Lives=1000 sends 0.5.
                                effect.Parameters[StringTable.GetString(-1576634150)].SetValue(MainGame.Lives * 0.0005f);
                            }
                            if (mesh.Name == StringTable.GetString(-1576634098) || mesh.Name == StringTable.GetString(-1576634086) || mesh.Name == StringTable.GetString(-1576634076) || mesh.Name == StringTable.GetString(-1576634061) || mesh.Name == StringTable.GetString(-1576634051))
                            {
                                // Five further mesh names receive the same Lives-based value as
                                // the mesh above.
                                effect.Parameters[StringTable.GetString(-1576634150)].SetValue(MainGame.Lives * 0.0005f);
                            }
                        }
                        // When flag10 is set, these four come from MainGame instead of the values the
                        // shader already holds.
                        if (MainGame.flag10 == true)
                        {
                            effect.Parameters[StringTable.GetString(-1576634039)].SetValue(MainGame.paramFloat1);
                            effect.Parameters[StringTable.GetString(-1576634019)].SetValue(MainGame.paramFloat2);
                            effect.Parameters[StringTable.GetString(-1576634003)].SetValue(MainGame.paramFloat3);
                            effect.Parameters[StringTable.GetString(-1576633990)].SetValue(MainGame.paramFloat4);
                        }
                        // The Stage1 preset never receives these two values, so its shader keeps
                        // whatever was last set.
                        if (MainGame.ActivePreset != MainGame.MenuKind.Stage1)
                        {
                            // vectorB is offset by the camera's FocusPoint before it is sent.
                            effect.Parameters[StringTable.GetString(-1576633978)].SetValue(MainGame.vectorB + MainGame.Camera.FocusPoint);
                            // Unlike vectorB, vectorA is sent without the FocusPoint offset.
                            effect.Parameters[StringTable.GetString(-1576633957)].SetValue(MainGame.vectorA);
                        }
                    }
                }
                // EffectParameterCollection returns null for a name the effect does not declare,
                // so the palette goes only to effects that declare it. The other keys here are
                // written without such a check, so they must exist in every effect.
                if (hasBones && effect.Parameters[StringTable.GetString(-1576633943)] is object)
                {
                    if (hasBones)
                    {
                        effect.Parameters[StringTable.GetString(-1576633943)].SetValue(boneTransforms);
                    }
                }

                // CommitChanges pushes parameter values changed after the pass began. Without it,
                // the draw would use the values held at Begin time.
                effect.CommitChanges();
                // 指定したVertexBufferを使ってプリミティブを描画する
                Device.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.BaseVertex, part.BaseVertex, part.NumVertices, part.StartIndex, part.PrimitiveCount);
                // Each part has its own Begin/End pair, so the device state changes once per part.
                effect.CurrentTechnique.Passes[0].End();
                effect.End();
            }
        }
    }

    /// <summary>
    /// A shared palette reference overwritten by whichever draw computed bones last. DrawTrailModel
    /// clears it to null before recomputing.
    /// </summary>
    private Matrix[] boneTransforms;

    /// <summary>
    /// エフェクト済みのModelの描画
    /// </summary>
    /// <param name="model">エフェクト済みのModel</param>
    /// <param name="technique">エフェクトに使用するテクニック</param>
    /// <param name="world">ワールド変換行列</param>
    /// <param name="view">ビュー変換行列</param>
    /// <param name="projection">射影変換行列</param>
    public void DrawModelStandard(Model model, string technique, Matrix world, Matrix view, Matrix projection)
    {
        // Same ShiftedView swap as DrawAnimatedModelInstance. DrawModelScaled and DrawModelEffects
        // do not do this.
        if (MainGame.Save.unrotatebg)
        {
            view = MainGame.Camera.ShiftedView;
        }
        // Unlike DrawAnimatedModelInstance, no clip is played back here before the bones are
        // copied and computed.
        model.CopyAbsoluteBoneTransformsTo(absoluteBoneTransforms);
        var animationData = model.Tag as XSIAnimationData;
        bool hasBones = false;
        if (animationData is object)
        {
            animationData.ComputeBoneTransforms(absoluteBoneTransforms);
            boneTransforms = animationData.BoneTransforms;
            if (boneTransforms.Length > 0)
            {
                hasBones = true;
            }
        }
        foreach (ModelMesh mesh in model.Meshes)
        {
            MainGame.ModelTransform.Model = absoluteBoneTransforms[mesh.ParentBone.Index];
            // Effects are configured before mesh.Draw, which applies each part's effect itself. So
            // there is no Begin, End or CommitChanges in this method.
            foreach (Effect effect in mesh.Effects)
            {
                effect.CurrentTechnique = effect.Techniques[technique];

                //エフェクトに
                //  ワールド・ビュー・射影行列
                //  ライトの方向
                //  ライトの色
                //  環境光（アンビエント）
                //  影色
                //  地面の色
                //  シャドウ光の色
                //  フォグ色
                //  フォグ近距離
                //  フォグ遠距離
                //  フォグ密度
                //  テクスチャ
                //
                //を渡す。
                if (!hasBones)
                {
                    effect.Parameters[StringTable.GetString(-1576634528)].SetValue(MainGame.ModelTransform.Model * world);
                }
                else
                {
                    // The palette itself is not uploaded in this method. hasBones only decides
                    // whether the parent-bone transform is folded into world.
                    effect.Parameters[StringTable.GetString(-1576634528)].SetValue(world);
                }
                effect.Parameters[StringTable.GetString(-1576634516)].SetValue(view);
                effect.Parameters[StringTable.GetString(-1576634501)].SetValue(projection);
                // The value sent here depends on Bombs and may be overwritten just below. Presets Stage6,
                // Stage1 and Stage5 are skipped and keep the value last set.
                if (MainGame.ActivePreset != MainGame.MenuKind.Stage6 && MainGame.ActivePreset != MainGame.MenuKind.Stage1 && MainGame.ActivePreset != MainGame.MenuKind.Stage5)
                {
                    // Linear in Bombs. For example, Bombs=100 sends 0.05.
                    effect.Parameters[StringTable.GetString(-1576634150)].SetValue(MainGame.Bombs * 0.0005f);
                }
                // Set after the Bombs value, so in state Normal this 0 replaces it for preset Stage7 and is
                // sent for Stage5 and Stage6.
                if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal)
                {
                    // Together with the check above: in Normal state, Stage7 first gets the Bombs
                    // value and then 0. Stage5 and Stage6 get only 0, and Stage1 gets neither.
                    if (MainGame.ActivePreset == MainGame.MenuKind.Stage7 || MainGame.ActivePreset == MainGame.MenuKind.Stage5 || MainGame.ActivePreset == MainGame.MenuKind.Stage6)
                    {
                        effect.Parameters[StringTable.GetString(-1576634150)].SetValue(0);
                    }
                }
                // Lighting values here are sent for every technique, with no technique filter.
                effect.Parameters[StringTable.GetString(-1576632339)].SetValue(MainGame.Lighting.Position2D);
                effect.Parameters[StringTable.GetString(-1576632323)].SetValue(MainGame.Lighting.Scale2D);
                effect.Parameters[StringTable.GetString(-1576634355)].SetValue(MainGame.Lighting.ColorA);
                effect.Parameters[StringTable.GetString(-1576634339)].SetValue(MainGame.Lighting.ColorB);
                effect.Parameters[StringTable.GetString(-1576632374)].SetValue(MainGame.Save.bgbright);
            }
            // Draws every part of the mesh with the values just set. The effects keep these values
            // until another draw changes them.
            mesh.Draw();
        }
    }

    /// <summary>
    /// Places the model with a fixed scale and a GameFlow-driven offset, and sends a
    /// FrameCount-based value and a depth texture. It keeps the caller's view as given.
    /// </summary>
    public void DrawModelScaled(Model model, string technique, Matrix world, Matrix view, Matrix projection)
    {
        // Bones are handled as in DrawModelStandard: no clip playback, and the palette only
        // switches the world formula.
        model.CopyAbsoluteBoneTransformsTo(absoluteBoneTransforms);
        var animationData = model.Tag as XSIAnimationData;
        bool hasBones = false;
        if (animationData is object)
        {
            animationData.ComputeBoneTransforms(absoluteBoneTransforms);
            boneTransforms = animationData.BoneTransforms;
            if (boneTransforms.Length > 0)
            {
                hasBones = true;
            }
        }
        foreach (ModelMesh mesh in model.Meshes)
        {
            MainGame.ModelTransform.Model = absoluteBoneTransforms[mesh.ParentBone.Index];
            foreach (Effect effect in mesh.Effects)
            {
                // The technique is set on every effect of every mesh by name.
                effect.CurrentTechnique = effect.Techniques[technique];
                if (!hasBones)
                {
                    // Rigid path: scale by 6.5, then move to (Round*2+0.5, -1+Phase*1.5, 4000), then
                    // apply world. For example, Round=1 and Phase=0 give (2.5, -1, 4000).
                    effect.Parameters[StringTable.GetString(-1576634528)].SetValue(MainGame.ModelTransform.Model * Matrix.CreateScale(6.5f, 6.5f, 6.5f) * Matrix.CreateTranslation(MainGame.GameFlow.Round * 2 + 0.5f, -1 + MainGame.GameFlow.Phase * 1.5f, 4000) * world);
                }
                else
                {
                    // With a palette, the 6.5 scale and the GameFlow translation are not applied,
                    // so the model sits wherever world puts it.
                    effect.Parameters[StringTable.GetString(-1576634528)].SetValue(world);
                }
                effect.Parameters[StringTable.GetString(-1576634516)].SetValue(view);
                effect.Parameters[StringTable.GetString(-1576634501)].SetValue(projection);
                // Negative scale of GameFlow.FrameCount. For example, FrameCount=200 gives -0.1.
                effect.Parameters[StringTable.GetString(-1576634150)].SetValue(MainGame.GameFlow.FrameCount * -0.0005f);
                // Reads the depth render target's texture on each effect. In XNA the target must
                // be unset from the device before its texture can be read.
                effect.Parameters[StringTable.GetString(-1576633931)].SetValue(MainGame.sceneTargetDepthA.GetTexture());
            }
            // Each mesh is drawn right after its own effects are configured.
            mesh.Draw();
        }
    }

    /// <summary>
    /// 船用Modelの描画
    /// </summary>
    /// <param name="model">エフェクト済みのModel</param>
    /// <param name="technique">エフェクトに使用するテクニック</param>
    /// <param name="world">ワールド変換行列</param>
    /// <param name="view">ビュー変換行列</param>
    /// <param name="projection">射影変換行列</param>
    public void DrawModelEffects(Model model, string technique, Matrix world, Matrix view, Matrix projection)
    {
        model.CopyAbsoluteBoneTransformsTo(absoluteBoneTransforms);
        foreach (ModelMesh mesh in model.Meshes)
        {
            // No bone transform enters world in this method, so every mesh is placed by world
            // alone regardless of its parent bone.
            foreach (Effect effect in mesh.Effects)
            {
                effect.CurrentTechnique = effect.Techniques[technique];

                //エフェクトに
                //  ワールド・ビュー・射影行列
                //  ライトの方向
                //  ライトの色
                //  環境光（アンビエント）
                //  影色
                //  地面の色
                //  シャドウ光の色
                //  フォグ色
                //  フォグ近距離
                //  フォグ遠距離
                //  フォグ密度
                //
                //を渡す。
                effect.Parameters[StringTable.GetString(-1576633915)].SetValue(MainGame.Camera.BaseTransform);
                // Set to 1 only when UseOrbitCamera is false. Otherwise the effect keeps the value from its
                // previous use.
                if (!MainGame.Camera.UseOrbitCamera)
                {
                    effect.Parameters[StringTable.GetString(-1576633898)].SetValue(1f);
                }
                // The post-process texture is sent only when Bombs is above 2. For example,
                // Bombs=3 sends it, while 0 to 2 leave the effect's previous texture in place.
                if (MainGame.Bombs > 2)
                {
                    effect.Parameters[StringTable.GetString(-1576633882)].SetValue(MainGame.sceneTargetPost.GetTexture());
                }
                // The world matrix is passed through unchanged, with no parent-bone factor.
                effect.Parameters[StringTable.GetString(-1576634528)].SetValue(world);
                effect.Parameters[StringTable.GetString(-1576634516)].SetValue(view);
                effect.Parameters[StringTable.GetString(-1576634501)].SetValue(projection);
                effect.Parameters[StringTable.GetString(-1576634311)].SetValue(MainGame.Lighting.FillLights[0].pos);
                effect.Parameters[StringTable.GetString(-1576634286)].SetValue(MainGame.Lighting.FillLights[1].pos);
                effect.Parameters[StringTable.GetString(-1576634265)].SetValue(MainGame.Lighting.FillLights[0].color);
                effect.Parameters[StringTable.GetString(-1576634251)].SetValue(MainGame.Lighting.FillLights[1].color);
                // Binds the reflection render target's texture, so that target must already be
                // rendered and unset from the device.
                effect.Parameters[StringTable.GetString(-1576634181)].SetValue(MainGame.ReflectionTarget.GetTexture());
                effect.Parameters[StringTable.GetString(-1576632339)].SetValue(MainGame.Lighting.Position2D);
                effect.Parameters[StringTable.GetString(-1576632323)].SetValue(MainGame.Lighting.Scale2D);
                effect.Parameters[StringTable.GetString(-1576634355)].SetValue(MainGame.Lighting.ColorA);
                effect.Parameters[StringTable.GetString(-1576634339)].SetValue(MainGame.Lighting.ColorB);
                // Grid and axis colors come from the same Lighting entries used by
                // DrawAnimatedModelInstance.
                effect.Parameters[StringTable.GetString(-1576634229)].SetValue(MainGame.Lighting.GridColor.color);
                effect.Parameters[StringTable.GetString(-1576634214)].SetValue(MainGame.Lighting.AxisColor.color);
                // Two fixed parameter sets, one for a large boss (Stage3) and one for a mid-size boss
                // (Stage10). Other presets leave these parameters untouched.
                if (MainGame.ActivePreset == MainGame.MenuKind.Stage3) // ボスを海面から上げる
                {
                    // Integer overload of SetValue. Stage10 sends 120 to the same parameter.
                    effect.Parameters[StringTable.GetString(-1576633862)].SetValue(250);
                    effect.Parameters[StringTable.GetString(-1576634039)].SetValue(4.3f);
                    effect.Parameters[StringTable.GetString(-1576634019)].SetValue(0.2f);
                    effect.Parameters[StringTable.GetString(-1576634003)].SetValue(-0.7f);
                    effect.Parameters[StringTable.GetString(-1576633990)].SetValue(3f);
                    // Stage3 sends 1 here and Stage10 sends 2, both as integers.
                    effect.Parameters[StringTable.GetString(-1576633845)].SetValue(1);
                    // Scaled by Bombs. For example, 50 gives 0.5 for Stage3. The same count gives 0.1
                    // under Stage10's 0.002.
                    effect.Parameters[StringTable.GetString(-1576634150)].SetValue(MainGame.Bombs * 0.01f);
                    // 0.045 here against 0.04 for Stage10.
                    effect.Parameters[StringTable.GetString(-1576633833)].SetValue(0.045f);
                    // Stage3 sends 5 and 2 as integers, whereas Stage10 sends 1.5 and 2 as floats,
                    // so these parameters receive different SetValue overloads by preset.
                    effect.Parameters[StringTable.GetString(-1576633819)].SetValue(5);
                    effect.Parameters[StringTable.GetString(-1576633802)].SetValue(2);
                }
                else if (MainGame.ActivePreset == MainGame.MenuKind.Stage10) // ボスを海面から上げる(中型)
                {
                    effect.Parameters[StringTable.GetString(-1576633862)].SetValue(120);
                    effect.Parameters[StringTable.GetString(-1576634039)].SetValue(2.6f);
                    effect.Parameters[StringTable.GetString(-1576634019)].SetValue(0.1f);
                    effect.Parameters[StringTable.GetString(-1576634003)].SetValue(-0.7f);
                    effect.Parameters[StringTable.GetString(-1576633990)].SetValue(3f);
                    effect.Parameters[StringTable.GetString(-1576633845)].SetValue(2);
                    effect.Parameters[StringTable.GetString(-1576634150)].SetValue(MainGame.Bombs * 0.002f);
                    effect.Parameters[StringTable.GetString(-1576633833)].SetValue(0.04f);
                    effect.Parameters[StringTable.GetString(-1576633819)].SetValue(1.5f);
                    effect.Parameters[StringTable.GetString(-1576633802)].SetValue(2f);
                }

                // Applied after the preset sets, so with flag10 set these four values override the
                // preset numbers.
                if (MainGame.flag10 == true)
                {
                    effect.Parameters[StringTable.GetString(-1576634039)].SetValue(MainGame.paramFloat1);
                    effect.Parameters[StringTable.GetString(-1576634019)].SetValue(MainGame.paramFloat2);
                    effect.Parameters[StringTable.GetString(-1576634003)].SetValue(MainGame.paramFloat3);
                    effect.Parameters[StringTable.GetString(-1576633990)].SetValue(MainGame.paramFloat4);
                }
            }

            // Drawn after all of this mesh's effects have been updated, including any flag10
            // overrides.
            mesh.Draw();
        }
    }

    /// <summary>
    /// One 80-slot buffer shared by every draw method. Each call overwrites it, so its contents do
    /// not survive another draw, and no model drawn here may have more than 80 bones.
    /// </summary>
    private Matrix[] absoluteBoneTransforms = new Matrix[80];

    /// <summary>
    /// スキニング・アニメーション付きのModelの描画
    /// </summary>
    /// <param name="model">Model</param>
    /// <param name="technique">エフェクトに使用するテクニック</param>
    /// <param name="view">ビュー変換行列</param>
    /// <param name="projection">射影変換行列</param>
    public void DrawAnimatedMeshes(Model model, string technique, Matrix view, Matrix projection, GraphicsDevice device, TimeSpan elapsed)
    {
        // Draws the eight level models HitSprite to BossExplosionSprite in turn. The model argument is overwritten, so the
        // value passed in is never drawn.
        for (int modelIndex = 0; modelIndex <= 7; modelIndex++)
        {
            // Picks the Model for this pass. The second switch below picks the matching
            // AnimatedModel, whose clips are advanced.
            switch (modelIndex)
            {
                case 0:
                    {
                        model = MainGame.Spawner.HitSprite.Model;
                        break;
                    }
                case 1:
                    {
                        model = MainGame.Spawner.MissSprite.Model;
                        break;
                    }
                case 2:
                    {
                        model = MainGame.Spawner.ExplosionSprite.Model;
                        break;
                    }
                case 3:
                    {
                        model = MainGame.Spawner.ShockwaveSprite.Model;
                        break;
                    }
                case 4:
                    {
                        model = MainGame.Spawner.SmokeSprite.Model;
                        break;
                    }
                case 5:
                    {
                        model = MainGame.Spawner.BossSprite.Model;
                        break;
                    }
                case 6:
                    {
                        model = MainGame.Spawner.BossShieldSprite.Model;
                        break;
                    }
                case 7:
                    {
                        model = MainGame.Spawner.BossExplosionSprite.Model;
                        break;
                    }
            }
            // Defaults to HitSprite, which is also the entry for index 0. Both switches must stay in step
            // so model and animation belong to the same object.
            AnimatedModel animatedModel = MainGame.Spawner.HitSprite;
            // Index 0 has no case here because the default assignment above already covers it.
            switch (modelIndex)
            {
                case 1:
                    {
                        animatedModel = MainGame.Spawner.MissSprite;
                        break;
                    }
                case 2:
                    {
                        animatedModel = MainGame.Spawner.ExplosionSprite;
                        break;
                    }
                case 3:
                    {
                        animatedModel = MainGame.Spawner.ShockwaveSprite;
                        break;
                    }
                case 4:
                    {
                        animatedModel = MainGame.Spawner.SmokeSprite;
                        break;
                    }
                case 5:
                    {
                        animatedModel = MainGame.Spawner.BossSprite;
                        break;
                    }
                case 6:
                    {
                        animatedModel = MainGame.Spawner.BossShieldSprite;
                        break;
                    }
                case 7:
                    {
                        animatedModel = MainGame.Spawner.BossExplosionSprite;
                        break;
                    }
            }

            // Time is split by mesh count because PlayBack runs once per instance per part. Higher
            // StageNumber also speeds playback and widens the sway. For example, at 166667 ticks per frame
            // with 4 meshes, StageNumber > 100 gives 166667/4*4 = 166664 ticks. Integer division truncates
            // first.
            if (MainGame.Stage.StageNumber > 100)
            {
                var frameTime = MainGame.CurrentTime.ElapsedGameTime;
                // Ticks are divided by the mesh count before the multiply. For example, 166667
                // ticks with 3 meshes gives 55555, times 4 is 222220. The model must have at least
                // one mesh, because integer division by zero throws.
                elapsed = TimeSpan.FromTicks(frameTime.Ticks / model.Meshes.Count * 4);
                yawScale = 0.15f;
                rollScale = 0.03f;
            }
            else if (MainGame.Stage.StageNumber > 50)
            {
                var frameTime = MainGame.CurrentTime.ElapsedGameTime;
                // Same split with a factor of 2, and half the yaw and roll scales of the fastest
                // band.
                elapsed = TimeSpan.FromTicks(frameTime.Ticks / model.Meshes.Count * 2);
                yawScale = 0.0750f;
                rollScale = 0.015f;
            }
            else
            {
                // Plain split with no speed-up. For example, 166667 ticks over 4 meshes gives
                // 41666.
                elapsed = TimeSpan.FromTicks(MainGame.CurrentTime.ElapsedGameTime.Ticks / model.Meshes.Count);
                yawScale = 0.05f;
                rollScale = 0.01f;
            }
            if (MainGame.IsPaused == true)
            {
                // The pause span replaces the scaled value for this model only. It is recomputed
                // for the next model.
                elapsed = TimeSpan.Parse(StringTable.GetString(-1576634946));
            }
            // partIndex runs across all meshes of the current model and restarts for each of the
            // eight models. isFirstPart is therefore true only for the first part of the first
            // mesh.
            int partIndex = 0;
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    bool isFirstPart = partIndex == 0;
                    Effect effect = part.Effect;
                    if (isFirstPart == true)
                    {
                        // Only the first part's effect receives the technique name. Later parts
                        // keep whatever technique their effect already had.
                        effect.CurrentTechnique = effect.Techniques[technique];
                    }
                    effect.Begin();
                    effect.CurrentTechnique.Passes[0].Begin();

                    //MeshPartの持つ情報で、デバイスのデータストリームを更新。
                    device.Vertices[0].SetSource(mesh.VertexBuffer, part.StreamOffset, part.VertexStride);
                    if (isFirstPart == true)
                    {
                        // The declaration set for the first part stays on the device for all later
                        // parts, so every part of the model must share one vertex format.
                        device.VertexDeclaration = part.VertexDeclaration;
                    }
                    // The index buffer is set per part, because parts of different meshes use
                    // different index buffers.
                    device.Indices = mesh.IndexBuffer;
                    if (isFirstPart == true)
                    {
                        //エフェクトに
                        //  ワールド・ビュー・射影行列
                        //  ライトの方向
                        //  ライトの色
                        //  環境光（アンビエント）
                        //  影色
                        //  地面の色
                        //  シャドウ光の色
                        //  フォグ色
                        //  フォグ近距離
                        //  フォグ遠距離
                        //  フォグ密度
                        //  テクスチャ
                        //  背景の明るさ
                        //
                        //を渡す。
                        effect.Parameters[StringTable.GetString(-1576634516)].SetValue(view);
                        effect.Parameters[StringTable.GetString(-1576634501)].SetValue(projection);
                        //光源の座標、色を渡す
                        //光源での位置情報であるため、ビュー変換は必要ない。
                        effect.Parameters[StringTable.GetString(-1576634311)].SetValue(MainGame.Lighting.KeyLights[0].pos);
                        // One technique name skips the second key light, vectorB and vectorA. The
                        // same name also stops clip playback for each target below.
                        if (technique != StringTable.GetString(-1576633786))
                        {
                            effect.Parameters[StringTable.GetString(-1576634286)].SetValue(MainGame.Lighting.KeyLights[1].pos);
                            effect.Parameters[StringTable.GetString(-1576633978)].SetValue(MainGame.vectorB);
                        }
                        effect.Parameters[StringTable.GetString(-1576634265)].SetValue(MainGame.Lighting.KeyLights[0].color);
                        if (technique != StringTable.GetString(-1576633786))
                        {
                            effect.Parameters[StringTable.GetString(-1576634251)].SetValue(MainGame.Lighting.KeyLights[1].color);
                            effect.Parameters[StringTable.GetString(-1576633957)].SetValue(MainGame.vectorA);
                        }
                        // The texture frame is chosen by the active preset's enum value, so
                        // textureFrames must cover that value.
                        effect.Parameters[StringTable.GetString(-1576634181)].SetValue(MainGame.textureFrames[(int)MainGame.ActivePreset]);
                        effect.Parameters[StringTable.GetString(-1576632339)].SetValue(MainGame.Lighting.Position2D);
                        effect.Parameters[StringTable.GetString(-1576632323)].SetValue(MainGame.Lighting.Scale2D);
                        effect.Parameters[StringTable.GetString(-1576634355)].SetValue(MainGame.Lighting.ColorA);
                        effect.Parameters[StringTable.GetString(-1576634339)].SetValue(MainGame.Lighting.ColorB);
                        effect.Parameters[StringTable.GetString(-1576634229)].SetValue(MainGame.Lighting.FogColor.color);
                        effect.Parameters[StringTable.GetString(-1576634214)].SetValue(MainGame.Lighting.ShadowColor.color);
                        if (MainGame.flag10 == true)
                        {
                            effect.Parameters[StringTable.GetString(-1576634039)].SetValue(MainGame.paramFloat1);
                            effect.Parameters[StringTable.GetString(-1576634019)].SetValue(MainGame.paramFloat2);
                            effect.Parameters[StringTable.GetString(-1576634003)].SetValue(MainGame.paramFloat3);
                            effect.Parameters[StringTable.GetString(-1576633990)].SetValue(MainGame.paramFloat4);
                        }
                    }
                    // Scans a fixed 200 slots, so Targets must hold at least 200 entries. A slot is
                    // drawn only if HitPoints > 0 and its Kind selects this model.
                    for (int index = 0; index < 200; index++)
                    {
                        // Kind is compared with modelIndex, so each live target is drawn in
                        // exactly one of the eight passes. A Kind outside 0 to 7 is never drawn
                        // here.
                        if (MainGame.Spawner.Targets[index].HitPoints > 0 && MainGame.Spawner.Targets[index].Kind == modelIndex)
                        {
                            // Chooses between the normal placement and a mirrored one used while
                            // the reflection pass is rendering.
                            if (!MainGame.IsRenderingReflection)
                            {
                                // Shake applies only when HitShake is non-zero and the game is
                                // running. Pausing freezes a shaking target at its unshaken
                                // position.
                                if (MainGame.Spawner.Targets[index].HitShake == 0 || MainGame.IsPaused == true)
                                {
                                    // Yaw and roll both follow Age. For example, Age=10 with
                                    // yawScale 0.05 and rollScale 0.01 gives yaw -0.5 and roll 0.1
                                    // radians.
                                    instanceTransform = Matrix.CreateFromYawPitchRoll(MainGame.Spawner.Targets[index].Age * -yawScale, 0f, MainGame.Spawner.Targets[index].Age * rollScale) * Matrix.CreateTranslation(MainGame.Spawner.Targets[index].Position) * MainGame.Camera.BaseView;
                                }
                                else
                                {
                                    // A hit (HitShake non-zero, not paused) adds a random offset of
                                    // HitShake*(r-0.5)*0.1 per axis. If NextFloat returns 0 to 1, HitShake=20
                                    // shakes by up to plus or minus 1. The bone transform left by
                                    // the previous mesh is also prefixed.
                                    instanceTransform = MainGame.ModelTransform.Model * Matrix.CreateFromYawPitchRoll(MainGame.Spawner.Targets[index].Age * -yawScale, 0f, MainGame.Spawner.Targets[index].Age * rollScale) * Matrix.CreateTranslation(new Vector3(MainGame.Spawner.Targets[index].HitShake * (float)(MainGame.NextFloat() - 0.5) * 0.1f, MainGame.Spawner.Targets[index].HitShake * (float)(MainGame.NextFloat() - 0.5) * 0.1f, MainGame.Spawner.Targets[index].HitShake * (float)(MainGame.NextFloat() - 0.5) * 0.1f)) * Matrix.CreateTranslation(MainGame.Spawner.Targets[index].Position) * MainGame.Camera.BaseView;
                                }
                            }
                            else if (MainGame.Spawner.Targets[index].HitShake == 0 || MainGame.IsPaused == true)
                            {
                                // Mirrored placement: rotate, reflect across ReflectionPlane, then
                                // translate with Y negated. For example, a target at (1, 3, 2) is
                                // placed at (1, -3, 2).
                                instanceTransform = Matrix.CreateFromYawPitchRoll(MainGame.Spawner.Targets[index].Age * -yawScale, 0f, MainGame.Spawner.Targets[index].Age * rollScale) * Matrix.CreateReflection(MainGame.ReflectionPlane) * Matrix.CreateTranslation(MainGame.Spawner.Targets[index].Position.X, -MainGame.Spawner.Targets[index].Position.Y, MainGame.Spawner.Targets[index].Position.Z) * MainGame.Camera.BaseView;
                            }
                            else
                            {
                                // Shaken and mirrored: the same random offset as the normal hit
                                // case, followed by the reflection and the Y-negated translation.
                                instanceTransform = MainGame.ModelTransform.Model * Matrix.CreateFromYawPitchRoll(MainGame.Spawner.Targets[index].Age * -yawScale, 0f, MainGame.Spawner.Targets[index].Age * rollScale) * Matrix.CreateTranslation(new Vector3(MainGame.Spawner.Targets[index].HitShake * (float)(MainGame.NextFloat() - 0.5) * 0.1f, MainGame.Spawner.Targets[index].HitShake * (float)(MainGame.NextFloat() - 0.5) * 0.1f, MainGame.Spawner.Targets[index].HitShake * (float)(MainGame.NextFloat() - 0.5) * 0.1f)) * Matrix.CreateReflection(MainGame.ReflectionPlane) * Matrix.CreateTranslation(MainGame.Spawner.Targets[index].Position.X, -MainGame.Spawner.Targets[index].Position.Y, MainGame.Spawner.Targets[index].Position.Z) * MainGame.Camera.BaseView;
                            }
                            // One AnimatedModel serves many instances. Each instance's clip time
                            // is restored from AnimationTime, advanced, and stored back.
                            animatedModel.AnimationContents[MainGame.Spawner.Targets[index].ClipIndex].CurrentTime = MainGame.Spawner.Targets[index].AnimationTime;
                            // With the excluded technique, the clip time is restored but neither
                            // advanced nor saved back.
                            if (technique != StringTable.GetString(-1576633786))
                            {
                                // Runs once per part for each matching target. For example, with 4
                                // single-part meshes and StageNumber at most 50, each target
                                // advances by four quarter-frame shares, one full frame in total.
                                animatedModel.AnimationContents[MainGame.Spawner.Targets[index].ClipIndex].PlayBack(elapsed, 1f);
                                // Past the end, the instance switches to clip 0. AnimationTime then takes
                                // clip 0's current time, not the finished clip's.
                                if (animatedModel.AnimationContents[MainGame.Spawner.Targets[index].ClipIndex].CurrentTime > animatedModel.AnimationContents[MainGame.Spawner.Targets[index].ClipIndex].Duration)
                                {
                                    // The clip index is reset, but the finished clip's time is
                                    // not. The next call restores AnimationTime into clip 0.
                                    MainGame.Spawner.Targets[index].ClipIndex = 0;
                                }
                                MainGame.Spawner.Targets[index].AnimationTime = animatedModel.AnimationContents[MainGame.Spawner.Targets[index].ClipIndex].CurrentTime;
                            }
                            if (isFirstPart)
                            {
                                // The bone copy and computation run only on the first part, once
                                // per matching target and after that target's clip time is
                                // applied. Later parts reuse the buffer as it was last filled on
                                // the first part.
                                model.CopyAbsoluteBoneTransformsTo(absoluteBoneTransforms);
                            }
                            // Fetched again for each target. The result is used only when
                            // isFirstPart is true.
                            var animationData = model.Tag as XSIAnimationData;
                            if (isFirstPart == true && animationData is object)
                            {
                                animationData.ComputeBoneTransforms(absoluteBoneTransforms);
                                boneTransforms = animationData.BoneTransforms;
                            }
                            // The parent bone of the current mesh is taken from the shared buffer
                            // and stored on the global, where the next target's shake branch reads
                            // it.
                            MainGame.ModelTransform.Model = absoluteBoneTransforms[mesh.ParentBone.Index];
                            // World combines the parent bone with the instance transform, which
                            // already ends in BaseView.
                            effect.Parameters[StringTable.GetString(-1576634528)].SetValue(MainGame.ModelTransform.Model * instanceTransform);

                            // Committed per target, so each instance draws with its own world
                            // matrix inside the same pass.
                            effect.CommitChanges();
                            // 指定したVertexBufferを使ってプリミティブを描画する
                            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.BaseVertex, part.BaseVertex, part.NumVertices, part.StartIndex, part.PrimitiveCount);
                        }
                    }

                    // One pass Begin/End brackets every target drawn for this part.
                    effect.CurrentTechnique.Passes[0].End();

                    effect.End();

                    // Incremented after each part, so only the very first part of the model does
                    // the shared setup.
                    partIndex++;
                }
            }
        }
    }

    /// <summary>
    /// Shared scratch matrix written by the instance draws just before use. It keeps its last value
    /// between calls.
    /// </summary>
    private Matrix instanceTransform;

    /// <summary>
    /// スキニング・アニメーション付きのModelの描画
    /// </summary>
    public void DrawSingleModel(Model model, string technique, Matrix view, Matrix projection, GraphicsDevice device, TimeSpan elapsed)
    {
        // The elapsed argument is replaced by one full frame of game time, with no per-mesh split.
        elapsed = TimeSpan.FromTicks(MainGame.CurrentTime.ElapsedGameTime.Ticks);
        if (MainGame.IsPaused == true)
        {
            elapsed = TimeSpan.Parse(StringTable.GetString(-1576634946));
        }
        int partIndex = 0;
        foreach (ModelMesh mesh in model.Meshes)
        {
            foreach (ModelMeshPart part in mesh.MeshParts)
            {
                Effect effect = part.Effect;
                // Technique, declaration and shared parameters are set only on the first part
                // overall. Later parts rely on that state.
                if (partIndex == 0)
                {
                    effect.CurrentTechnique = effect.Techniques[technique];
                }

                effect.Begin();
                effect.CurrentTechnique.Passes[0].Begin();

                //MeshPartの持つ情報で、デバイスのデータストリームを更新。
                device.Vertices[0].SetSource(mesh.VertexBuffer, part.StreamOffset, part.VertexStride);
                if (partIndex == 0)
                {
                    device.VertexDeclaration = part.VertexDeclaration;
                }
                device.Indices = mesh.IndexBuffer;

                if (partIndex == 0)
                {
                    //エフェクトに
                    //  ワールド・ビュー・射影行列
                    //  ライトの方向
                    //  ライトの色
                    //  環境光（アンビエント）
                    //  影色
                    //  地面の色
                    //  シャドウ光の色
                    //  フォグ色
                    //  フォグ近距離
                    //  フォグ遠距離
                    //  フォグ密度
                    //  テクスチャ
                    //  背景の明るさ
                    //
                    //を渡す。
                    effect.Parameters[StringTable.GetString(-1576634516)].SetValue(view);
                    effect.Parameters[StringTable.GetString(-1576634501)].SetValue(projection);
                    //光源の座標、色を渡す
                    //光源での位置情報であるため、ビュー変換は必要ない。
                    effect.Parameters[StringTable.GetString(-1576634311)].SetValue(MainGame.Lighting.KeyLights[0].pos);
                    effect.Parameters[StringTable.GetString(-1576634286)].SetValue(MainGame.Lighting.KeyLights[1].pos);
                    // vectorC is used here, where DrawAnimatedMeshes sends vectorB to the same
                    // parameter.
                    effect.Parameters[StringTable.GetString(-1576633978)].SetValue(MainGame.vectorC);
                    effect.Parameters[StringTable.GetString(-1576634265)].SetValue(MainGame.Lighting.KeyLights[0].color);
                    effect.Parameters[StringTable.GetString(-1576634251)].SetValue(MainGame.Lighting.KeyLights[1].color);
                    effect.Parameters[StringTable.GetString(-1576633957)].SetValue(MainGame.vectorA);
                    effect.Parameters[StringTable.GetString(-1576634181)].SetValue(MainGame.textureFrames[(int)MainGame.ActivePreset]);
                    effect.Parameters[StringTable.GetString(-1576632339)].SetValue(MainGame.Lighting.Position2D);
                    effect.Parameters[StringTable.GetString(-1576632323)].SetValue(MainGame.Lighting.Scale2D);
                    effect.Parameters[StringTable.GetString(-1576634355)].SetValue(MainGame.Lighting.ColorA);
                    effect.Parameters[StringTable.GetString(-1576634339)].SetValue(MainGame.Lighting.ColorB);
                    effect.Parameters[StringTable.GetString(-1576634229)].SetValue(MainGame.Lighting.FogColor.color);
                    effect.Parameters[StringTable.GetString(-1576634214)].SetValue(MainGame.Lighting.ShadowColor.color);
                    if (MainGame.flag10 == true)
                    {
                        effect.Parameters[StringTable.GetString(-1576634039)].SetValue(MainGame.paramFloat1);
                        effect.Parameters[StringTable.GetString(-1576634019)].SetValue(MainGame.paramFloat2);
                        effect.Parameters[StringTable.GetString(-1576634003)].SetValue(MainGame.paramFloat3);
                        effect.Parameters[StringTable.GetString(-1576633990)].SetValue(MainGame.paramFloat4);
                    }
                    // Turned 180 degrees around Y and placed at Player.Position. The world matrices
                    // below use SpawnPosition instead, so this value is not what they draw with.
                    instanceTransform = Matrix.CreateRotationY(MathHelper.ToRadians(180f)) * Matrix.CreateTranslation(MainGame.Player.Position) * MainGame.Camera.BaseView;
                    // Unless the technique is the excluded one, the MainEffects clip at ReservedA
                    // advances once per call, on the first part only.
                    if (technique != StringTable.GetString(-1576633786))
                    {
                        MainGame.MainEffects.AnimationContents[MainGame.MainEffects.ReservedA].PlayBack(elapsed, 1f);
                        if (MainGame.MainEffects.AnimationContents[MainGame.MainEffects.ReservedA].CurrentTime > MainGame.MainEffects.AnimationContents[MainGame.MainEffects.ReservedA].Duration)
                        {
                            // Only the clip index returns to 0. No time is stored per object here,
                            // unlike the spawner targets.
                            MainGame.MainEffects.ReservedA = 0;
                        }
                    }
                }
                if (partIndex == 0)
                {
                    // Bones are copied and computed once per call, on the first part, and then
                    // reused by every later part.
                    model.CopyAbsoluteBoneTransformsTo(absoluteBoneTransforms);
                }
                var animationData = model.Tag as XSIAnimationData;
                if (partIndex == 0 && animationData is object)
                {
                    animationData.ComputeBoneTransforms(absoluteBoneTransforms);
                    boneTransforms = animationData.BoneTransforms;
                }
                // Each mesh's parent bone comes from the buffer filled on the first part.
                MainGame.ModelTransform.Model = absoluteBoneTransforms[mesh.ParentBone.Index];
                // The world matrix uses Player.Tilt in degrees. For example, Tilt=30 rotates about
                // 0.5236 radians about X.
                if (!MainGame.IsRenderingReflection)
                {
                    // Scale 0.2, rotate about X by Tilt degrees, then move to SpawnPosition. The reflected
                    // branch mirrors the model and negates SpawnPosition's Y.
                    effect.Parameters[StringTable.GetString(-1576634528)].SetValue(MainGame.ModelTransform.Model * Matrix.CreateScale(0.2f) * Matrix.CreateRotationX(MathHelper.ToRadians(MainGame.Player.Tilt)) * Matrix.CreateTranslation(MainGame.Player.SpawnPosition) * MainGame.Camera.BaseView);
                }
                else
                {
                    // Mirrored branch. For example, a SpawnPosition of (0, 2, 5) is placed at (0,
                    // -2, 5) after the reflection.
                    effect.Parameters[StringTable.GetString(-1576634528)].SetValue(MainGame.ModelTransform.Model * Matrix.CreateScale(0.2f) * Matrix.CreateRotationX(MathHelper.ToRadians(MainGame.Player.Tilt)) * Matrix.CreateReflection(MainGame.ReflectionPlane) * Matrix.CreateTranslation(new Vector3(MainGame.Player.SpawnPosition.X, -MainGame.Player.SpawnPosition.Y, MainGame.Player.SpawnPosition.Z)) * MainGame.Camera.BaseView);
                }

                effect.CommitChanges();
                // 指定したVertexBufferを使ってプリミティブを描画する
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.BaseVertex, part.BaseVertex, part.NumVertices, part.StartIndex, part.PrimitiveCount);

                effect.CurrentTechnique.Passes[0].End();

                effect.End();
                // Incremented after each part, across all meshes, so the first-part checks fire
                // only once per call.
                partIndex += 1;
            }
        }
    }

    /// <summary>
    /// ダメージモデルの描画（回転対応）
    /// </summary>
    /// <param name="model">Model</param>
    /// <param name="technique">エフェクトに使用するテクニック</param>
    /// <param name="view">ビュー変換行列</param>
    /// <param name="projection">射影変換行列</param>
    public void DrawTrailModel(Model model, string technique, Matrix view, Matrix projection, GraphicsDevice device, TimeSpan elapsed)
    {
        // Four times the frame time. For example, 166667 ticks becomes 666668.
        elapsed = TimeSpan.FromTicks(MainGame.CurrentTime.ElapsedGameTime.Ticks * 4L);
        if (MainGame.IsPaused == true)
        {
            elapsed = TimeSpan.Parse(StringTable.GetString(-1576634946));
        }
        // partCount stays 0 until the first part is reached, where it becomes 1.
        int partCount = 0;
        // tempInt30 is reset, then counts the meshes visited in this draw.
        MainGame.tempInt30 = 0;
        // The clip index and time live in enemies[0]. They are restored, advanced, reset to clip 0 past
        // the end, and saved, as in the per-instance loop above.
        AnimatedModel animatedModel = MainGame.Bosses.currentModel;
        // enemies[0] must exist, and its ClipIndex must be a valid index into currentModel's
        // AnimationContents.
        animatedModel.AnimationContents[MainGame.Bosses.enemies[0].ClipIndex].CurrentTime = MainGame.Bosses.enemies[0].AnimationTime;
        // Advanced once per call, before any mesh is visited, so the part count does not change
        // the speed.
        animatedModel.AnimationContents[MainGame.Bosses.enemies[0].ClipIndex].PlayBack(elapsed, 1f);
        if (animatedModel.AnimationContents[MainGame.Bosses.enemies[0].ClipIndex].CurrentTime > animatedModel.AnimationContents[MainGame.Bosses.enemies[0].ClipIndex].Duration)
        {
            MainGame.Bosses.enemies[0].ClipIndex = 0;
        }
        MainGame.Bosses.enemies[0].AnimationTime = animatedModel.AnimationContents[MainGame.Bosses.enemies[0].ClipIndex].CurrentTime;
        // Bones come from the model argument, while the clip advanced above belongs to
        // Bosses.currentModel.
        model.CopyAbsoluteBoneTransformsTo(absoluteBoneTransforms);
        var animationData = model.Tag as XSIAnimationData;
        bool hasBones = false;
        // Cleared first so that a model without XSIAnimationData does not carry a palette left by
        // an earlier draw in the shared field.
        boneTransforms = null;
        if (animationData is object)
        {
            animationData.ComputeBoneTransforms(absoluteBoneTransforms);
            boneTransforms = animationData.BoneTransforms;
            if (boneTransforms.Length > 0)
            {
                hasBones = true;
            }
        }
        foreach (ModelMesh mesh in model.Meshes)
        {
            // Counts meshes, not parts. For example, 3 meshes leave tempInt30 at 3 after the call.
            MainGame.tempInt30++;
            foreach (ModelMeshPart part in mesh.MeshParts)
            {
                // partCount is 1-based and runs across all meshes. It selects the first part for
                // shared setup and indexes PartHitPoints below.
                partCount++;
                Effect effect = part.Effect;
                if (partCount == 1)
                {
                    // Only the first part overall gets the technique. The other parts keep their
                    // effect's current technique.
                    effect.CurrentTechnique = effect.Techniques[technique];
                }

                effect.Begin();
                effect.CurrentTechnique.Passes[0].Begin();

                //MeshPartの持つ情報で、デバイスのデータストリームを更新。
                device.Vertices[0].SetSource(mesh.VertexBuffer, part.StreamOffset, part.VertexStride);
                // Unlike the other instance draws, the declaration is set for every part here.
                device.VertexDeclaration = part.VertexDeclaration;
                device.Indices = mesh.IndexBuffer;

                if (partCount == 1)
                {
                    // エフェクトに
                    // ワールド・ビュー・射影行列
                    // ライトの方向
                    // ライトの色
                    // 環境光（アンビエント）
                    // 影色
                    // 地面の色
                    // シャドウ光の色
                    // フォグ色
                    // フォグ近距離
                    // フォグ遠距離
                    // フォグ密度
                    // テクスチャ
                    // 背景の明るさ
                    // を渡す。
                    effect.Parameters[StringTable.GetString(-1576634516)].SetValue(view);
                    effect.Parameters[StringTable.GetString(-1576634501)].SetValue(projection);
                    // 光源の座標、色を渡す
                    // 光源での位置情報であるため、ビュー変換は必要ない。
                    effect.Parameters[StringTable.GetString(-1576634311)].SetValue(MainGame.Lighting.KeyLights[0].pos);
                    effect.Parameters[StringTable.GetString(-1576634286)].SetValue(MainGame.Lighting.KeyLights[1].pos);
                    effect.Parameters[StringTable.GetString(-1576633978)].SetValue(MainGame.vectorC);
                    effect.Parameters[StringTable.GetString(-1576634265)].SetValue(MainGame.Lighting.KeyLights[0].color);
                    effect.Parameters[StringTable.GetString(-1576634251)].SetValue(MainGame.Lighting.KeyLights[1].color);
                    effect.Parameters[StringTable.GetString(-1576633957)].SetValue(MainGame.vectorA);
                    // In preset Stage7 with ScoreDisplayMode 0, the texture frame belongs to Stage1, not
                    // the active preset.
                    if (MainGame.ScoreDisplayMode == 0 && MainGame.ActivePreset == MainGame.MenuKind.Stage7)
                    {
                        effect.Parameters[StringTable.GetString(-1576634181)].SetValue(MainGame.textureFrames[(int)MainGame.MenuKind.Stage1]);
                    }
                    else
                    {
                        effect.Parameters[StringTable.GetString(-1576634181)].SetValue(MainGame.textureFrames[(int)MainGame.ActivePreset]);
                    }
                    effect.Parameters[StringTable.GetString(-1576632339)].SetValue(MainGame.Lighting.Position2D);
                    effect.Parameters[StringTable.GetString(-1576632323)].SetValue(MainGame.Lighting.Scale2D);
                    effect.Parameters[StringTable.GetString(-1576634355)].SetValue(MainGame.Lighting.ColorA);
                    effect.Parameters[StringTable.GetString(-1576634339)].SetValue(MainGame.Lighting.ColorB);
                    effect.Parameters[StringTable.GetString(-1576634229)].SetValue(MainGame.Lighting.FogColor.color);
                    effect.Parameters[StringTable.GetString(-1576634214)].SetValue(MainGame.Lighting.ShadowColor.color);
                    if (MainGame.flag10 == true)
                    {
                        effect.Parameters[StringTable.GetString(-1576634039)].SetValue(MainGame.paramFloat1);
                        effect.Parameters[StringTable.GetString(-1576634019)].SetValue(MainGame.paramFloat2);
                        effect.Parameters[StringTable.GetString(-1576634003)].SetValue(MainGame.paramFloat3);
                        effect.Parameters[StringTable.GetString(-1576633990)].SetValue(MainGame.paramFloat4);
                    }
                }
                // Runs for index 0 only. The body also reads enemies[0] directly.
                for (int index = 0; index <= 0; index++)
                {
                    // When InUse is 0, every part still begins and ends its pass, but nothing is
                    // drawn.
                    if (MainGame.Bosses.enemies[index].InUse > 0)
                    {
                        // The shake is skipped while paused, so a paused hit model holds still at
                        // Stage1.
                        if (MainGame.Bosses.enemies[0].HitShake > 0 && !MainGame.IsPaused)
                        {
                            // Random offset of HitShake*(r-0.5)*0.05 per axis, half the spread used for
                            // level models.
                            instanceTransform = Matrix.CreateRotationY(MathHelper.ToRadians(180f)) * Matrix.CreateTranslation(MainGame.Bosses.enemies[index].Position) * Matrix.CreateTranslation(new Vector3(MainGame.Bosses.enemies[0].HitShake * (float)(MainGame.NextFloat() - 0.5) * 0.05f, MainGame.Bosses.enemies[0].HitShake * (float)(MainGame.NextFloat() - 0.5) * 0.05f, MainGame.Bosses.enemies[0].HitShake * (float)(MainGame.NextFloat() - 0.5) * 0.05f)) * MainGame.Camera.BaseView;
                        }
                        else
                        {
                            // Unshaken placement: turned 180 degrees about Y, moved to the boss
                            // position, then BaseView.
                            instanceTransform = Matrix.CreateRotationY(MathHelper.ToRadians(180f)) * Matrix.CreateTranslation(MainGame.Bosses.enemies[index].Position) * MainGame.Camera.BaseView;
                        }
                        // The parent-bone transform for this mesh is stored on the global before
                        // world is built.
                        MainGame.ModelTransform.Model = absoluteBoneTransforms[mesh.ParentBone.Index];
                        if (!hasBones)
                        {
                            // Adds a pitch driven by Lives. For example, Lives=100 pitches the
                            // mesh by 0.5 radians before the instance transform.
                            effect.Parameters[StringTable.GetString(-1576634528)].SetValue(MainGame.ModelTransform.Model * Matrix.CreateFromYawPitchRoll(0f, MainGame.Lives * 0.005f, 0f) * instanceTransform);
                        }
                        else
                        {
                            // With a palette, neither the parent bone nor the Lives pitch is
                            // applied, only the instance transform.
                            effect.Parameters[StringTable.GetString(-1576634528)].SetValue(instanceTransform);
                        }
                        // The same null check as in DrawAnimatedModelInstance, so the palette goes
                        // only to effects that declare it.
                        if (hasBones && effect.Parameters[StringTable.GetString(-1576633943)] is object)
                        {
                            if (hasBones)
                            {
                                effect.Parameters[StringTable.GetString(-1576633943)].SetValue(boneTransforms);
                            }
                        }

                        // Committed before the hit-point check, so a part that is not drawn still
                        // updates its effect.
                        effect.CommitChanges();
                        // 指定したVertexBufferを使ってプリミティブを描画する
                        if (MainGame.Bosses.enemies[index].PartHitPoints[partCount - 1] > 0)
                        {
                            // A part is drawn only while its own hit points are above zero. The
                            // zero-based index is partCount-1, so for example the third part
                            // overall reads PartHitPoints[2], and the array needs an entry for
                            // every part.
                            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, part.BaseVertex, part.BaseVertex, part.NumVertices, part.StartIndex, part.PrimitiveCount);
                        }
                    }
                }

                // The pass closes even when the part was skipped, keeping every Begin matched by
                // an End.
                effect.CurrentTechnique.Passes[0].End();

                effect.End();
            }
        }
    }
}
