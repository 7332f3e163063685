// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Content): ContentManager. Reads no files; returns blank placeholders
// for the missing art (a 64x64 Texture2D, a fixed-cell SpriteFont, a Model with no meshes and one root bone, an Effect
// that finds any parameter or technique name; any other type is made with its parameterless constructor). Each asset
// name is made once and the same object is returned until Unload.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        private const int PlaceholderTextureSize = 64;

        private readonly Dictionary<string, object> loadedAssets = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider)
        {
        }

        public string RootDirectory { get; set; } = string.Empty;

        public T Load<T>(string assetName)
        {
            object asset;
            if (!loadedAssets.TryGetValue(assetName, out asset))
            {
                asset = CreatePlaceholder(typeof(T));
                loadedAssets.Add(assetName, asset);
            }
            return (T)asset;
        }

        public void Unload()
        {
            loadedAssets.Clear();
        }

        private static object CreatePlaceholder(Type type)
        {
            if (type == typeof(Texture2D))
            {
                return new Texture2D(null, PlaceholderTextureSize, PlaceholderTextureSize);
            }
            if (type == typeof(SpriteFont))
            {
                return new SpriteFont();
            }
            if (type == typeof(Model))
            {
                return new Model();
            }
            if (type == typeof(Effect))
            {
                return new Effect();
            }
            return Activator.CreateInstance(type, true);
        }
    }
}
