/*
 * Lets the user edit the main form's shader regions through the shared map-info editing base form.
 * The name box maps to the effect name and the ID box maps to the id. A static slot allows only
 * one open instance: CreateInstance returns null while one exists, and closing the form clears the
 * slot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ParadigmEngine.TileEngine;

namespace Paradigm
{
    public class ManageShadersForm : ManageMapInfoForm<ShaderRegionInfo>
    {
        private static ManageShadersForm formInstance;

        public static ManageShadersForm CreateInstance(MainForm mainForm)
        {
            if (formInstance == null)
            {
                formInstance = new ManageShadersForm(mainForm);
                return formInstance;
            }
            else
            {
                return null;
            }
        }

        private ManageShadersForm(MainForm MainForm)
            : base(MainForm, "Manage Shaders", "Effect Name:")
        {
            FormClosed += new FormClosedEventHandler(ManageShadersForm_FormClosed);
        }

        private void ManageShadersForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            formInstance = null;
        }

        protected override List<ShaderRegionInfo> Entries
        {
            get { return mainForm.ShaderRegionInfoList; }
        }

        protected override ShaderRegionInfo NewEntry(ShaderRegionInfo oldEntry)
        {
            // The bounding box is copied from the entry being replaced because this form has no
            // field for it, so an edit changes only the name and id.
            return new ShaderRegionInfo(nameText.Text, oldEntry.boundingBox, idText.Text);
        }

        protected override void ShowEntry(ShaderRegionInfo entry)
        {
            nameText.Text = entry.effectName;
            idText.Text = entry.id;
        }

        protected override List<string> UpdateSelections()
        {
            // MapSelections is refreshed before its list is returned, so the base form gets the
            // current shader list rather than a stale one.
            MapSelections.UpdateShaders();
            return MapSelections.ShaderList;
        }
    }
}
