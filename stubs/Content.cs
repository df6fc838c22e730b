// Stand-in for XNA 3.1 (no registry serves it): ContentManager loads assets from files under its root folder,
// textures from "<asset>.png", everything else from "<asset>.xml" (XNA's intermediate XML) instead of built .xnb files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class ContentSerializerIgnoreAttribute : Attribute { }

    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message) { }
    }

    public class ContentManager
    {
        readonly Dictionary<string, object> loadedAssets = new Dictionary<string, object>();

        readonly string rootDirectory;

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            this.rootDirectory = rootDirectory;
        }

        public T Load<T>(string assetName)
        {
            // Cached by the file, since a texture "<asset>.png" and a description "<asset>.xml" may share a name.
            object asset;
            string file = Path.Combine(rootDirectory, assetName) + (typeof(T) == typeof(Texture2D) ? ".png" : ".xml");
            if (loadedAssets.TryGetValue(file, out asset))
                return (T)asset;
            if (!File.Exists(file))
                throw new ContentLoadException("Error loading \"" + assetName + "\". File not found.");

            if (typeof(T) == typeof(Texture2D))
                asset = Texture2D.FromFile(null, file);
            else if (typeof(T) == typeof(SpriteFont))
                asset = new SpriteFont();
            else if (typeof(T) == typeof(Effect))
                asset = new Effect();
            else
                using (XmlReader reader = XmlReader.Create(file))
                    asset = IntermediateSerializer.Deserialize<T>(reader, file);

            loadedAssets[file] = asset;
            return (T)asset;
        }
    }
}
