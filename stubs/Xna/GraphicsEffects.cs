// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): Effect, BasicEffect, their parameters, techniques and
// passes. Takes the calls and draws nothing. Any parameter or technique name is found: it is made on first use and
// the same object is returned after that, so a parameter keeps the last value set.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public class EffectPool
    {
    }

    public class Effect
    {
        internal Effect()
        {
        }

        public EffectParameterCollection Parameters { get; } = new EffectParameterCollection();

        public EffectTechniqueCollection Techniques { get; } = new EffectTechniqueCollection();

        public EffectTechnique CurrentTechnique { get; set; } = new EffectTechnique();

        public void Begin()
        {
        }

        public void End()
        {
        }

        public void CommitChanges()
        {
        }
    }

    public class BasicEffect : Effect
    {
        public BasicEffect(GraphicsDevice device, EffectPool effectPool)
        {
        }

        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public Vector3 AmbientLightColor { get; set; }
        public Texture2D Texture { get; set; }
        public bool TextureEnabled { get; set; }
        public bool VertexColorEnabled { get; set; }
        public bool PreferPerPixelLighting { get; set; }

        public void EnableDefaultLighting()
        {
        }
    }

    public class EffectParameter
    {
        private object value;

        // A placeholder parameter is no array, so it has no elements.
        public EffectParameterCollection Elements { get; } = new EffectParameterCollection();

        public void SetValue(int value) { this.value = value; }
        public void SetValue(float value) { this.value = value; }
        public void SetValue(float[] value) { this.value = value; }
        public void SetValue(Vector2 value) { this.value = value; }
        public void SetValue(Vector2[] value) { this.value = value; }
        public void SetValue(Vector3 value) { this.value = value; }
        public void SetValue(Vector4 value) { this.value = value; }
        public void SetValue(Matrix value) { this.value = value; }
        public void SetValue(Matrix[] value) { this.value = value; }
        public void SetValue(Texture value) { this.value = value; }
    }

    public class EffectParameterCollection
    {
        private readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        public int Count
        {
            get { return parameters.Count; }
        }

        public EffectParameter this[string name]
        {
            get
            {
                EffectParameter parameter;
                // XNA gives null for a name the effect lacks; this stub makes a parameter for any
                // name, so a misspelt name goes unnoticed.
                if (!parameters.TryGetValue(name, out parameter))
                {
                    parameter = new EffectParameter();
                    parameters.Add(name, parameter);
                }
                return parameter;
            }
        }
    }

    public class EffectTechnique
    {
        public EffectPassCollection Passes { get; } = new EffectPassCollection();
    }

    public class EffectTechniqueCollection
    {
        private readonly Dictionary<string, EffectTechnique> techniques = new Dictionary<string, EffectTechnique>();

        public EffectTechnique this[string name]
        {
            get
            {
                EffectTechnique technique;
                // An unknown name also gives null in XNA, unlike this stub.
                if (!techniques.TryGetValue(name, out technique))
                {
                    technique = new EffectTechnique();
                    techniques.Add(name, technique);
                }
                return technique;
            }
        }
    }

    public class EffectPass
    {
        public void Begin()
        {
        }

        public void End()
        {
        }
    }

    // One pass per technique.
    public class EffectPassCollection
    {
        private readonly EffectPass[] passes = { new EffectPass() };

        public int Count
        {
            get { return passes.Length; }
        }

        public EffectPass this[int index]
        {
            get { return passes[index]; }
        }
    }
}
