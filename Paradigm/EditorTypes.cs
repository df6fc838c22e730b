/*
 * Declares two sender-only event delegate types and an enum for picking an axis.
 */
using System.Windows.Forms;
using System.Drawing;
using ParadigmEngine.TileEngine;
using ParadigmEngine.ParticleSystem;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using Point = Microsoft.Xna.Framework.Point;
using Rectangle = Microsoft.Xna.Framework.Rectangle;

namespace Paradigm
{
    public delegate void SaveDefaultSettingsEvent(object sender);

    public delegate void DataUpdatedEvent (object sender);

    /// <summary>
    /// None stands for no axis being chosen.
    /// </summary>
    public enum AxisType { None, XAxis, YAxis, ZAxis }
}
