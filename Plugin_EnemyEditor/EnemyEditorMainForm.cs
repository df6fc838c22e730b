/*
 * Keeps each enemy as one XML file named after it in an Enemies folder beside the assembly, and
 * mirrors those files in a list box. Picking a name loads its file into the fields through
 * ShowEnemy. Save turns the fields back into an EnemyInfo through ReadEnemy and writes it under
 * the typed name. It deletes the old file when the name changed, then rebuilds the list and
 * reselects the saved name. loadedName is the state these handlers share: the name the shown enemy
 * was loaded under, or null after New or Delete, and Save relies on it to tell an edit from a
 * rename.
 */
#region Using Statements
using System;
using System.IO;
using System.Windows.Forms;
using ParadigmCommon;
#endregion

namespace A_World_Apart_EnemyEditor
{
    /// <summary>
    /// Lists the enemies kept as XML files in the Enemies folder and creates, edits, saves and deletes them.
    /// </summary>
    public partial class EnemyEditorMainForm : Form
    {
        #region Fields
        private string enemiesDirectory = FileHelper.GetAssemblyDirectory() + "/Enemies";
        /// <summary>
        /// Name of the file the shown enemy was loaded from, null for a new enemy.
        /// </summary>
        private string loadedName;
        #endregion

        #region Constructors
        public EnemyEditorMainForm()
        {
            InitializeComponent();
            // Binding the enum's values makes every item a boxed EnemyTypes, which is what
            // ShowEnemy assigns to SelectedItem and what ReadEnemy casts back.
            enemyTypeCombo.DataSource = Enum.GetValues(typeof(EnemyTypes));
            // Does nothing when the folder exists; it must come before UpdateList, since
            // Directory.GetFiles throws on a missing folder.
            Directory.CreateDirectory(enemiesDirectory);
            UpdateList();
            ShowEnemy(new EnemyInfo());
        }
        #endregion

        #region Private Methods
        private string EnemyFile(string name)
        {
            return enemiesDirectory + "/" + name + ".xml";
        }

        private void UpdateList()
        {
            enemiesList.Items.Clear();
            // Items are file names without .xml, so a selected item is exactly the name EnemyFile
            // turns back into its path.
            foreach (string file in Directory.GetFiles(enemiesDirectory, "*.xml"))
                enemiesList.Items.Add(Path.GetFileNameWithoutExtension(file));
        }

        /// <summary>
        /// The number in a number field, 0 when it is empty.
        /// </summary>
        private static int NumberIn(TextBox numberText)
        {
            int number;
            // TryParse leaves 0 for anything that is not an int, so an empty field and a value
            // past int's range such as 99999999999 both read as 0.
            int.TryParse(numberText.Text, out number);
            return number;
        }

        private void ShowEnemy(EnemyInfo info)
        {
            nameText.Text = info.Name;
            enemyTypeCombo.SelectedItem = info.EnemyType;
            levelText.Text = info.Level.ToString();
            hitPointsText.Text = info.HitPoints.ToString();
            magicPointsText.Text = info.MagicPoints.ToString();
            attackPowerText.Text = info.AttackPower.ToString();
            defenseText.Text = info.Defense.ToString();
            hitPercentText.Text = info.HitPercent.ToString();
            evadePercentText.Text = info.EvadePercent.ToString();
            intelligenceText.Text = info.Intelligence.ToString();
            resistanceText.Text = info.Resistance.ToString();
            speedText.Text = info.Speed.ToString();
            idleAnimationText.Text = info.IdleAnimation;
            idleFramesText.Text = info.IdleFrames.ToString();
            meleeAnimationText.Text = info.MeleeAnimation;
            meleeFramesText.Text = info.MeleeFrames.ToString();
            spellCastingAnimationText.Text = info.SpellCastingAnimation;
            spellCastingFramesText.Text = info.SpellCastingFrames.ToString();
            spellCompleteAnimationText.Text = info.SpellCompleteAnimation;
            spellCompleteFramesText.Text = info.SpellCompleteFrames.ToString();
            deathAnimationText.Text = info.DeathAnimation;
            deathFramesText.Text = info.DeathFrames.ToString();
        }

        private EnemyInfo ReadEnemy()
        {
            EnemyInfo info = new EnemyInfo();
            info.Name = nameText.Text;
            info.EnemyType = (EnemyTypes)enemyTypeCombo.SelectedItem;
            info.Level = NumberIn(levelText);
            info.HitPoints = NumberIn(hitPointsText);
            info.MagicPoints = NumberIn(magicPointsText);
            info.AttackPower = NumberIn(attackPowerText);
            info.Defense = NumberIn(defenseText);
            info.HitPercent = NumberIn(hitPercentText);
            info.EvadePercent = NumberIn(evadePercentText);
            info.Intelligence = NumberIn(intelligenceText);
            info.Resistance = NumberIn(resistanceText);
            info.Speed = NumberIn(speedText);
            info.IdleAnimation = idleAnimationText.Text;
            info.IdleFrames = NumberIn(idleFramesText);
            info.MeleeAnimation = meleeAnimationText.Text;
            info.MeleeFrames = NumberIn(meleeFramesText);
            info.SpellCastingAnimation = spellCastingAnimationText.Text;
            info.SpellCastingFrames = NumberIn(spellCastingFramesText);
            info.SpellCompleteAnimation = spellCompleteAnimationText.Text;
            info.SpellCompleteFrames = NumberIn(spellCompleteFramesText);
            info.DeathAnimation = deathAnimationText.Text;
            info.DeathFrames = NumberIn(deathFramesText);
            return info;
        }

        private void numberText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the event handled keeps any key other than a digit or Backspace out of the
            // box.
            e.Handled = (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back);
        }

        private void enemiesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection or the items, as New and UpdateList do, raises this with
            // index -1; returning leaves loadedName and the fields as they were.
            if (enemiesList.SelectedIndex < 0)
                return;

            loadedName = (string)enemiesList.SelectedItem;
            ShowEnemy(FileHelper.DeserializeXMLObject(EnemyFile(loadedName), new EnemyInfo()));
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            enemiesList.ClearSelected();
            loadedName = null;
            ShowEnemy(new EnemyInfo());
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            EnemyInfo info = ReadEnemy();
            if (info.Name == "")
            {
                MessageBox.Show("Please enter a name for the enemy: it is saved under its name.", "Enemy Editor",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Renamed in case only: where file names ignore case the old file is the new one, so it goes before the save
            if (loadedName != null && loadedName != info.Name && string.Equals(loadedName, info.Name, StringComparison.OrdinalIgnoreCase))
                File.Delete(EnemyFile(loadedName));
            // Worked through: loaded as Bat and saved as bat, the first check deletes Bat.xml
            // before bat.xml is written; saved as Rat, Rat.xml is written and the second check
            // deletes Bat.xml. A new enemy, with loadedName null, deletes nothing and replaces any
            // file already under its name.
            FileHelper.SerializeXMLObject<EnemyInfo>(info, EnemyFile(info.Name));
            // Renamed: the enemy now lives in the file of its new name only
            if (loadedName != null && !string.Equals(loadedName, info.Name, StringComparison.OrdinalIgnoreCase))
                File.Delete(EnemyFile(loadedName));

            UpdateList();
            // Reselecting raises SelectedIndexChanged, which sets loadedName to the new name and
            // reloads the saved file, so the next save treats the enemy as that file.
            enemiesList.SelectedItem = info.Name;
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (enemiesList.SelectedIndex < 0)
                return;

            File.Delete(EnemyFile((string)enemiesList.SelectedItem));
            UpdateList();
            // Resets to a blank new enemy with loadedName null, as the New button does.
            newButton_Click(sender, e);
        }
        #endregion
    }
}
