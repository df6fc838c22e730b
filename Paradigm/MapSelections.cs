/*
 * Keeps static display-string lists of portals, terrain, shader regions and events, each paired
 * with a selected index. The strings are built from MainForm's info lists. Initialize must run
 * first, because it creates the lists that every Update method clears. Each Update method rebuilds
 * its list in place, resets its selection to -1, and raises DataUpdated with that list so
 * listeners can refresh.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Paradigm
{
    public static class MapSelections
    {
        /// <summary>
        /// Each selection index uses -1 for "nothing selected". Every rebuild of its list sets it
        /// back to -1.
        /// </summary>
        static List<string> portalList;
        static int portalSelection;

        static List<string> terrainList;
        static int terrainSelection;

        static List<string> eventList;
        static int eventSelection;

        static List<string> shaderList;
        static int shaderSelection;

        public static List<string> PortalList { get { return portalList; } }
        public static int PortalSelection { get { return portalSelection; } set { portalSelection = value; } }
        public static List<string> TerrainList { get { return terrainList; } }
        public static int TerrainSelection { get { return terrainSelection; } set { terrainSelection = value; } }
        public static List<string> EventList { get { return eventList; } }
        public static int EventSelection { get { return eventSelection; } set { eventSelection = value; } }
        public static List<string> ShaderList { get { return shaderList; } }
        public static int ShaderSelection { get { return shaderSelection; } set { shaderSelection = value; } }

        static MainForm mainForm;

        /// <summary>
        /// Raised once per rebuilt category. The argument is the same list instance exposed by the
        /// matching property, so a listener can tell categories apart by comparing references.
        /// </summary>
        public static event DataUpdatedEvent DataUpdated;

        /// <summary>
        /// Until this runs the lists are null, and any Update call would throw on Clear.
        /// </summary>
        public static void Initialize(MainForm mainForm)
        {
            MapSelections.mainForm = mainForm;

            portalList = new List<string>();
            terrainList = new List<string>();
            eventList = new List<string>();
            shaderList = new List<string>();

            portalSelection = -1;
            terrainSelection = -1;
            eventSelection = -1;
            shaderSelection = -1;
        }

        public static void UpdatePortals()
        {
            // Clearing in place keeps the list instance, so references already taken from
            // PortalList see the new contents.
            portalList.Clear();
            portalSelection = -1;

            foreach (ParadigmEngine.TileEngine.PortalInfo portal in mainForm.PortalInfoList)
                portalList.Add(portal.fromRoom + "->" + portal.toRoom + " - " + portal.id + " - " + portal.inDirection + " - " + portal.outDirection);

            // The null check covers the case where nothing has subscribed.
            if (DataUpdated != null)
                DataUpdated(portalList);
        }

        public static void UpdateTerrain()
        {
            terrainList.Clear();
            terrainSelection = -1;

            foreach (ParadigmEngine.TileEngine.TerrainInfo terrain in mainForm.TerrainInfoList)
                terrainList.Add(terrain.ID + ": " + terrain.Name);

            if (DataUpdated != null)
                DataUpdated(terrainList);
        }

        public static void UpdateShaders()
        {
            shaderList.Clear();
            shaderSelection = -1;

            foreach (ParadigmEngine.TileEngine.ShaderRegionInfo shaderRegion in mainForm.ShaderRegionInfoList)
                shaderList.Add(shaderRegion.id + ": " + shaderRegion.effectName);

            if (DataUpdated != null)
                DataUpdated(shaderList);
        }

        public static void UpdateEvents()
        {
            eventList.Clear();
            eventSelection = -1;

            foreach (ParadigmEngine.TileEngine.MapEventInfo mapEvent in mainForm.EventInfoList)
                eventList.Add(mapEvent.eventName);

            if (DataUpdated != null)
                DataUpdated(eventList);
        }

        /// <summary>
        /// Raises DataUpdated four times, in the order portals, terrain, shaders, events, and
        /// clears all four selections.
        /// </summary>
        public static void UpdateAll()
        {
            UpdatePortals();
            UpdateTerrain();
            UpdateShaders();
            UpdateEvents();
        }                
    }
}
