// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): Model with its meshes, mesh parts and bones. Takes the calls
// and draws nothing. A placeholder model has no meshes and one root bone with the identity transform; a bone name
// the model does not hold is answered with that root bone, so name lookups do not fail on the missing art.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Graphics
{
    public class Model
    {
        internal Model()
        {
            Meshes = new ModelMeshCollection(new List<ModelMesh>());
            Bones = new ModelBoneCollection(new List<ModelBone> { new ModelBone("Root", 0) });
        }

        public ModelMeshCollection Meshes { get; private set; }

        public ModelBoneCollection Bones { get; private set; }

        public object Tag { get; set; }

        // Every bone of a placeholder model sits at the origin, so each absolute transform is the identity.
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            for (int i = 0; i < Bones.Count; i++)
            {
                destinationBoneTransforms[i] = Matrix.Identity;
            }
        }
    }

    public sealed class ModelBone
    {
        internal readonly string BoneName;

        internal ModelBone(string name, int index)
        {
            BoneName = name;
            Index = index;
        }

        public int Index { get; private set; }
    }

    public sealed class ModelBoneCollection : ReadOnlyCollection<ModelBone>
    {
        internal ModelBoneCollection(IList<ModelBone> bones)
            : base(bones)
        {
        }

        public ModelBone this[string boneName]
        {
            get
            {
                foreach (ModelBone bone in this)
                {
                    if (bone.BoneName == boneName)
                    {
                        return bone;
                    }
                }
                return this[0];
            }
        }
    }

    public sealed class ModelMesh
    {
        public string Name { get; }
        public ModelBone ParentBone { get; }
        public ModelMeshPartCollection MeshParts { get; }
        public ModelEffectCollection Effects { get; }
        public VertexBuffer VertexBuffer { get; }
        public IndexBuffer IndexBuffer { get; }

        public void Draw()
        {
        }
    }

    public sealed class ModelMeshPart
    {
        public Effect Effect { get; set; }
        public int StreamOffset { get; }
        public int VertexStride { get; }
        public VertexDeclaration VertexDeclaration { get; }
        public int BaseVertex { get; }
        public int NumVertices { get; }
        public int StartIndex { get; }
        public int PrimitiveCount { get; }
    }

    public sealed class ModelMeshCollection : ReadOnlyCollection<ModelMesh>
    {
        internal ModelMeshCollection(IList<ModelMesh> meshes)
            : base(meshes)
        {
        }
    }

    public sealed class ModelMeshPartCollection : ReadOnlyCollection<ModelMeshPart>
    {
        internal ModelMeshPartCollection(IList<ModelMeshPart> parts)
            : base(parts)
        {
        }
    }

    public sealed class ModelEffectCollection : ReadOnlyCollection<Effect>
    {
        internal ModelEffectCollection(IList<Effect> effects)
            : base(effects)
        {
        }
    }
}
