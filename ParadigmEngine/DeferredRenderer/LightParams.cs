/*
 * Holds ambient lighting settings as a mutable value set: an ambient color, a brightness and a
 * boost factor. Three constructors build it from defaults, from explicit values or from another
 * instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.DeferredRenderer
{
    public class LightParams
    {
        public Vector4 AmbientColor                                     {   get;    set;    }

        public float AmbientBrightness                                  {   get;    set;    }

        public float Boost                                              {   get;    set;    }

        public LightParams()
        {
            // Defaults are opaque white ambient, brightness 1 and boost 3.
            AmbientColor = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
            AmbientBrightness = 1.0f;
            Boost = 3.0f;
        }

        public LightParams(Vector4 ambientColor, float ambientBrightness, float boost)
        {
            AmbientColor = ambientColor;
            AmbientBrightness = ambientBrightness;
            Boost = boost;
        }

        public LightParams(LightParams lightParams)
        {
            // Every member is a value type, so the copy is independent and later edits to either
            // instance don't reach the other.
            AmbientColor = lightParams.AmbientColor;
            AmbientBrightness = lightParams.AmbientBrightness;
            Boost = lightParams.Boost;
        }
    }
}
