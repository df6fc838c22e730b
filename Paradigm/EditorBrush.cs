/*
 * Lists the editing tools the map editor can apply: tiles, animated tiles, collision kinds,
 * entities, particle emitters, regions, terrain, hazards and lighting.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Paradigm
{
    /// <summary>
    /// None is the no-tool value; each Collision_ value maps to one TileCollision value in
    /// MapEditor.SetCollision.
    /// </summary>
    public enum EditorBrush { None, Tile_Draw, Tile_Layer_Fill, Animated_Tile_Draw, Animated_Tile_Layer_Fill, Tile_Erase,
                                Collision_Passable, Collision_Platform, Collision_Impassable, Collision_SlopeDown, Collision_SlopeUp,
                                Collision_Abnormal, Collision_NPC,
                                Entity_Draw, Entity_Erase, Mass_Entity_Erase,
                                Particle_Emitter_Draw, Particle_Emitter_Erase,
                                Portal_Draw, Event_Region_Draw, Shader_Region_Draw, Terrain_Draw, Terrain_Erase, Hazard_None, Hazard_Damage,
                                Lighting};
}
