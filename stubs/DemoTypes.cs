// Stand-in for the instancing sample library (DemoTypes): InstancedModel, InstancedModelPart,
// InstancingTechnique. A model holds its parts and accepts a technique; a part
// takes Begin / Begin2 / Draw / End calls and draws nothing. A blank model has no parts.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DemoTypes
{
    public enum InstancingTechnique
    {
        GeometryInstancing
    }

    public class InstancedModel
    {
        public InstancedModel()
        {
            ModelParts = new List<InstancedModelPart>();
        }

        public List<InstancedModelPart> ModelParts { get; private set; }

        public void SetInstancingTechnique(InstancingTechnique technique, VertexElement[] instanceVertexElements)
        {
        }
    }

    public class InstancedModelPart
    {
        public InstancedModelPart(Effect effect, int maxInstances)
        {
            Effect = effect;
            MaxInstances = maxInstances;
        }

        public Effect Effect { get; private set; }

        public int MaxInstances { get; private set; }

        public void Begin(Matrix transform, Matrix lightView, Matrix baseView, Vector3 cameraPosition)
        {
        }

        public void Begin2(Matrix transform, Matrix lightView, Matrix baseView, Vector3 cameraPosition)
        {
        }

        public void Draw(int instanceCount)
        {
        }

        public void End()
        {
        }
    }
}
