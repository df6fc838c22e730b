/*
 * Tests the enemy editor plug-in through its forms. One test builds MainForm, checks the Plugins
 * menu entry and clicks it. The other activates the plug-in directly and drives the editor's
 * buttons against the Enemies folder beside the assembly. In both, the editor form is looked up
 * among Application.OpenForms only after the click or activation that opens it, and private
 * controls are reached by field name through Editor.Field.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using A_World_Apart_EnemyEditor;
using ParadigmCommon;
using Xunit;

namespace Paradigm.Tests
{
    public class EnemyEditorPluginTests
    {
        static Form OpenEnemyEditor()
        {
            // Matching on the full type name rather than on the Type itself also finds a form
            // whose type comes from another loaded copy of the assembly. SingleOrDefault gives
            // null when no editor is open and throws if two are.
            return Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.GetType().FullName == typeof(EnemyEditorMainForm).FullName);
        }

        [Fact]
        public void PluginsMenuOfTheEditorOpensTheEnemyEditor()
        {
            // MainForm loads the DLLs in Plugins beside the program, where the build puts the plug-in, whatever the working directory.
            string workingDirectory = Directory.GetCurrentDirectory();
            // With the working directory moved to the temp folder, the plug-in can only be found
            // if MainForm looks beside the program. The finally restores the directory even if the
            // constructor throws, so later tests run where they expect.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            MainForm mainForm;
            try
            {
                mainForm = new MainForm();
            }
            finally
            {
                Directory.SetCurrentDirectory(workingDirectory);
            }
            mainForm.Show();
            // Lets the shown form handle its pending messages before its menus are read.
            Application.DoEvents();

            // Single throws if the entry is missing or listed twice, so this also checks that the
            // plug-in appears exactly once.
            ToolStripItem item = Editor.Field<ToolStripMenuItem>(mainForm, "pluginsToolStripMenuItem").DropDownItems
                .Cast<ToolStripItem>().Single(i => i.Text == "A World Apart - Enemy Editor");
            Assert.Equal("Provides forms to be used for the creation and editing of enemies", item.ToolTipText);
            item.PerformClick();
            Form editor = OpenEnemyEditor();

            Assert.NotNull(editor);
            editor.Close();
            mainForm.Close();
        }

        [Fact]
        public void SavingNeedsANameAndRoundTripsWhileDeleteRemovesTheFile()
        {
            // Files written by the editor land here, one XML file per enemy named after it.
            string enemies = FileHelper.GetAssemblyDirectory() + "/Enemies";
            new EnemyEditorPlugin().ActivatePlugin();
            Form form = OpenEnemyEditor();
            TextBox name = Editor.Field<TextBox>(form, "nameText");
            ListBox list = Editor.Field<ListBox>(form, "enemiesList");
            // The count taken before the refused save proves that no file was added.
            int files = Directory.GetFiles(enemies).Length;

            // Refused: the message box is shown (closed here by a timer) and nothing is written
            string refusal = null;
            // A Forms Timer ticks through the message loop that the modal box runs, so the handler
            // can find and close the box while PerformClick is still blocked in it. A tick that
            // comes before the box appears simply returns and waits for the next one.
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null) return;
                refusal = box.Text;
                box.Close();
            };
            closer.Start();
            Editor.Field<Button>(form, "saveButton").PerformClick();
            closer.Stop();
            Assert.Equal("Enemy Editor", refusal);
            Assert.Equal(files, Directory.GetFiles(enemies).Length);

            name.Text = "Test Bat";
            Editor.Field<ComboBox>(form, "enemyTypeCombo").SelectedItem = EnemyTypes.Boss;
            Editor.Field<TextBox>(form, "levelText").Text = "7";
            Editor.Field<TextBox>(form, "deathAnimationText").Text = "bat_death";
            Editor.Field<Button>(form, "saveButton").PerformClick();
            // New clears the fields, so the values checked after selecting the list entry must
            // come from the saved enemy. The entry is selected by its name, "Test Bat".
            Editor.Field<Button>(form, "newButton").PerformClick();
            Assert.Equal("", name.Text);
            list.SelectedItem = "Test Bat";
            Assert.Equal(EnemyTypes.Boss, Editor.Field<ComboBox>(form, "enemyTypeCombo").SelectedItem);
            Assert.Equal("7", Editor.Field<TextBox>(form, "levelText").Text);
            // Reading the XML back checks the file itself. The level typed as "7" is stored as the
            // number 7.
            EnemyInfo saved = FileHelper.DeserializeXMLObject(enemies + "/Test Bat.xml", new EnemyInfo());
            Assert.Equal(new object[] { "Test Bat", EnemyTypes.Boss, 7, "bat_death" },
                new object[] { saved.Name, saved.EnemyType, saved.Level, saved.DeathAnimation });

            // Renamed: saved under the new name only
            name.Text = "Test Vampire Bat";
            Editor.Field<Button>(form, "saveButton").PerformClick();
            Assert.False(File.Exists(enemies + "/Test Bat.xml"));

            // Delete acts on the enemy now loaded, "Test Vampire Bat", so this also removes the
            // last file the test made.
            Editor.Field<Button>(form, "deleteButton").PerformClick();
            Assert.False(File.Exists(enemies + "/Test Vampire Bat.xml"));
            Assert.DoesNotContain("Test Vampire Bat", list.Items.Cast<string>());
            form.Close();
        }
    }
}
