// Stand-in for the XSI XNA runtime (XSIXNARuntime): XSIAnimationData (a model's Tag), XSIAnimationContent,
// XSISASContainer. A clip's PlayBack advances CurrentTime by elapsed x speed and, when Loop is set,
// wraps it at Duration (a clip with Loop off runs past Duration). ResolveBones takes the bone count of
// the model; ComputeBoneTransforms copies that many of the given absolute transforms into
// BoneTransforms (a blank model has no bones, so BoneTransforms stays empty).
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XSIXNARuntime
{
    public class XSIAnimationData
    {
        private int boneCount;

        public XSIAnimationData()
        {
            RuntimeAnimationContentDictionary = new Dictionary<string, XSIAnimationContent>();
            BoneTransforms = new Matrix[0];
        }

        public Dictionary<string, XSIAnimationContent> RuntimeAnimationContentDictionary { get; private set; }

        public Matrix[] BoneTransforms { get; private set; }

        public void ResolveBones(Model model)
        {
            boneCount = model.Bones.Count;
        }

        public void ComputeBoneTransforms(Matrix[] absoluteBoneTransforms)
        {
            if (BoneTransforms.Length != boneCount)
            {
                BoneTransforms = new Matrix[boneCount];
            }
            Array.Copy(absoluteBoneTransforms, BoneTransforms, boneCount);
        }
    }

    public class XSIAnimationContent
    {
        public XSIAnimationContent(string name, TimeSpan duration)
        {
            Name = name;
            Duration = duration;
            Loop = true;
        }

        public string Name { get; private set; }
        public TimeSpan Duration { get; private set; }
        public TimeSpan CurrentTime { get; set; }
        public bool Loop { get; set; }

        public void BindModelBones(Model model)
        {
        }

        public void Reset()
        {
            CurrentTime = TimeSpan.Zero;
        }

        public void PlayBack(TimeSpan elapsedTime, float speed)
        {
            CurrentTime += TimeSpan.FromTicks((long)(elapsedTime.Ticks * (double)speed));
            if (Loop && Duration > TimeSpan.Zero && CurrentTime > Duration)
            {
                CurrentTime = TimeSpan.FromTicks(CurrentTime.Ticks % Duration.Ticks);
            }
        }
    }

    public class XSISASContainer
    {
        public Matrix Model;
    }
}
