/*
 * Enumerates two int-backed blend modes: AlphaBlend is 0, Additive is 1.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace ParadigmEngine
{
    enum BlendMode : int
    {
        AlphaBlend,
        Additive,
    }
}
