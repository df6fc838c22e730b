/*
 * Edits the map's named events on the generic map-info form. It gives that form the main form's
 * event list, shows an event's name and ID in the text boxes, builds a replacement event from
 * them, and refreshes the event selections on request. Only one instance can be open at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ParadigmEngine.TileEngine;

namespace Paradigm
{
    public class ManageEventsForm : ManageMapInfoForm<MapEventInfo>
    {
        private static ManageEventsForm formInstance;

        public static ManageEventsForm CreateInstance(MainForm mainForm)
        {
            if (formInstance == null)
            {
                formInstance = new ManageEventsForm(mainForm);
                return formInstance;
            }
            else
            {
                return null;
            }
        }

        private ManageEventsForm(MainForm MainForm)
            : base(MainForm, "Manage Events", "Event Name:")
        {
            FormClosed += new FormClosedEventHandler(ManageEventsForm_FormClosed);
        }

        private void ManageEventsForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            formInstance = null;
        }

        protected override List<MapEventInfo> Entries
        {
            // The main form's own list is returned, not a copy, so any change made to it applies
            // to the map's events directly.
            get { return mainForm.EventInfoList; }
        }

        protected override MapEventInfo NewEntry(MapEventInfo oldEntry)
        {
            // Only the name and ID come from the text boxes. The bounding box is carried over from
            // the old entry, so this edit never moves an event.
            return new MapEventInfo(nameText.Text, oldEntry.boundingBox, idText.Text);
        }

        protected override void ShowEntry(MapEventInfo entry)
        {
            nameText.Text = entry.eventName;
            idText.Text = entry.id;
        }

        protected override List<string> UpdateSelections()
        {
            MapSelections.UpdateEvents();
            return MapSelections.EventList;
        }
    }
}
