/*
 * Loads a content Model and gathers any XSI animation clips stored in its Tag, binding each clip
 * to the model's bones. The constructor calls LoadModel before it sets AssetName, and every call
 * to LoadModel replaces both Model and AnimationContents.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using XSIXNARuntime;

public sealed class AnimatedModel

{
    public Model Model;
    public int ReservedA;
    public int ReservedB;
    public string AssetName;
    public List<XSIAnimationContent> AnimationContents;

    public AnimatedModel(string filename, ContentManager Content)
    {
        this.LoadModel(filename, Content);

        this.AssetName = filename;

    }

    public void LoadModel(string filename, ContentManager Content)
    {
        this.Model = Content.Load<Model>(filename);


        this.AnimationContents = new List<XSIAnimationContent>();


        // A Tag that is not XSIAnimationData leaves AnimationContents as an empty list rather than
        // null.
        XSIAnimationData animData = this.Model.Tag as XSIAnimationData;
        if (animData != null)
        {
            // This model has animation.  Bind the model bones for each animation.
            foreach (KeyValuePair<string, XSIAnimationContent> entry in animData.RuntimeAnimationContentDictionary)
            {

                entry.Value.BindModelBones(this.Model);
                this.AnimationContents.Add(entry.Value);
            }

            animData.ResolveBones(this.Model);
        }




    }


}
