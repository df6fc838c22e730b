#region Using Statements
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.Content;
#endregion

namespace ParadigmCommon
{
    /// <summary>
    /// Loads files picked in the editor through the content builder into the ContentManager.
    /// </summary>
    public class WinFormsContentManager
    {
        private ContentBuilder builder;
        private ContentManager manager;
        private Dictionary<string, string> builtAssets = new Dictionary<string, string>();
        private Dictionary<string, object> cache = new Dictionary<string, object>();

        public WinFormsContentManager(ContentBuilder builder, ContentManager manager)
        {
            this.builder = builder;
            this.manager = manager;
        }

        /// <summary>
        /// Loads a file. On failure returns default and puts the message in error, which is null on success.
        /// </summary>
        /// <param name="rebuild">Read the file again even if it was built or cached before</param>
        /// <param name="useCache">Answer from, and keep the result in, the cache by file</param>
        public T LoadContent<T>(string file, string importer, string processor, out string error, bool rebuild, bool useCache)
        {
            error = null;
            // Keys use the full path, so relative and absolute names of one file share the same
            // built asset and cache entry.
            file = Path.GetFullPath(file);
            object cached;
            // A cached object of another type is ignored and the file is loaded again.
            if (useCache && !rebuild && cache.TryGetValue(file, out cached) && cached is T)
                return (T)cached;

            try
            {
                string assetName;
                // A file is built only once unless rebuild is asked for. A build that throws
                // records no asset name, so the next call builds it again.
                if (rebuild || !builtAssets.TryGetValue(file, out assetName))
                {
                    assetName = builder.Build(file);
                    builtAssets[file] = assetName;
                }

                T content = manager.Load<T>(assetName);
                if (useCache)
                    cache[file] = content;
                return content;
            }
            catch (Exception e)
            {
                error = e.Message;
                return default(T);
            }
        }

        /// <summary>
        /// Replaces what a cached load of this file returns, keyed the same way LoadContent keys
        /// it.
        /// </summary>
        public void UpdateCache<T>(string file, T content)
        {
            cache[Path.GetFullPath(file)] = content;
        }
    }
}
